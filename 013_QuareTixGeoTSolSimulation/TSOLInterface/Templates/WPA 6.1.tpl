# Systemtemplate des Rechenkerns: WPA 6.1, Wärmepumpe, Kessel und Solaranlage mit Frischwasserstation
# Teile der Anlage (1 = vorhanden)
name=WPA 6.1
heating=1
hot-water=1
collector=1
solar-heating=1
boiler=1
