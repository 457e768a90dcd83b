# Systemtemplate des Rechenkerns: WPA 7, Wärmepumpe und Kessel für Heizung
# Teile der Anlage (1 = vorhanden)
name=WPA 7
heating=1
hot-water=0
collector=0
solar-heating=0
boiler=1
