# Systemtemplate des Rechenkerns: WPA 2, Wärmepumpe für Heizung und Trinkwarmwasser
# Teile der Anlage (1 = vorhanden)
name=WPA 2
heating=1
hot-water=1
collector=0
solar-heating=0
boiler=0
