# Systemtemplate des Rechenkerns: WPA 6, Wärmepumpe und Kessel mit Frischwasserstation
# Teile der Anlage (1 = vorhanden)
name=WPA 6
heating=1
hot-water=1
collector=0
solar-heating=0
boiler=1
