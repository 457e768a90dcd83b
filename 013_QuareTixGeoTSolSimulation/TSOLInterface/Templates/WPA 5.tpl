# Systemtemplate des Rechenkerns: WPA 5, Wärmepumpe mit Puffer- und Trinkwasserspeicher
# Teile der Anlage (1 = vorhanden)
name=WPA 5
heating=1
hot-water=1
collector=0
solar-heating=0
boiler=0
