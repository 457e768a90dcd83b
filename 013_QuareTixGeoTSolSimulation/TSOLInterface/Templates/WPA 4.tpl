# Systemtemplate des Rechenkerns: WPA 4, Wärmepumpe mit Solaranlage für Heizung und Trinkwarmwasser
# Teile der Anlage (1 = vorhanden)
name=WPA 4
heating=1
hot-water=1
collector=1
solar-heating=1
boiler=0
