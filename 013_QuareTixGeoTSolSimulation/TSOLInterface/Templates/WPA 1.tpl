# Systemtemplate des Rechenkerns: WPA 1, Wärmepumpe für Heizung
# Teile der Anlage (1 = vorhanden)
name=WPA 1
heating=1
hot-water=0
collector=0
solar-heating=0
boiler=0
