#!/usr/bin/env python3
"""Makes the terrain tiles dtm3_<lat>_<lon>.png that the altitude lookup and the topographic horizon
read (RdmTools' Dtm3 layout: 3 x 3 degrees from the tile's corner, 3601 pixels from south to north,
narrower from west to east; the heights packed into RGB as DefaultAltitudeCodec does) for every tile
that holds a location of ../meteonorm8_small.sql. A tile is filled in blocks of 60 x 60 pixels with the
inverse-distance mean of those locations and the points of heights.txt, put on 16 levels: the heights
of the tile's locations and the quantiles of the rest. Run in this folder: python3 make-tiles.py"""
import math, re, struct, zlib

locations = [(float(lat), float(lon), float(alt)) for lat, lon, alt in re.findall(
    r"INSERT INTO (?:dorlatra0xt_stations|mn50_cities|KS_TREG7|DRY_Stations) VALUES \([^,]+, '[^']*', ([-\d.]+), ([-\d.]+), ([-\d.]+)",
    open('../meteonorm8_small.sql', encoding='utf-8').read())]
points = locations + [tuple(float(v) for v in line.split()[:3])
                      for line in open('heights.txt', encoding='utf-8') if line.strip() and not line.startswith('#')]


def top_left(lat, lon):  # Dtm3PositionEncoder.GetDtm3FileTopLeft
    return int(2 * math.floor((lat + 0.5) / 2) - 1), int(math.floor(lon) - 1 if lat >= 59.5 else 2 * math.floor((lon + 0.5) / 2) - 1)


def height(lat, lon):
    total = weights = 0.0
    for plat, plon, h in points:
        dy = (lat - plat) * 111.2
        dx = (lon - plon) * 111.2 * math.cos(math.radians(lat))
        weight = 1 / (dx * dx + dy * dy + 0.25)
        total += h * weight
        weights += weight
    return total / weights


def chunk(kind, data):
    return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data) & 0xffffffff)


def tile(lat0, lon0):
    rows, block = 3601, 60
    width = int(rows * math.cos((lat0 + 1.0) / 57.296))
    grid = [[height(lat0 + (by + 0.5) * block / rows * 3, lon0 + (bx + 0.5) * block / width * 3)
             for bx in range((width + block - 1) // block)] for by in range((rows + block - 1) // block)]
    own = {h for lat, lon, h in locations if top_left(lat, lon) == (lat0, lon0)}
    values = sorted(h for row in grid for h in row)
    free = 16 - len(own)
    levels = sorted(own | {round(values[int((k + 0.5) * len(values) / free)], -1) for k in range(free)})
    grid = [[min(range(len(levels)), key=lambda i: abs(levels[i] - h)) for h in row] for row in grid]
    palette = b''.join(struct.pack('>I', int(h) + 500)[1:] for h in levels)
    raw, previous = bytearray(), None
    for y in range(rows):
        pixels = [grid[y // block][x // block] for x in range(width)] + [0]
        line = bytes(pixels[i] << 4 | pixels[i + 1] for i in range(0, width, 2))  # two 4-bit pixels a byte
        if line == previous:
            raw += b'\x02' + bytes(len(line))  # filter Up: the row above again
        else:
            raw += b'\x01' + line[:1] + bytes((line[i] - line[i - 1]) & 255 for i in range(1, len(line)))  # filter Sub
        previous = line
    name = 'dtm3_%s_%s.png' % (('%d' if lat0 < 0 else '%02d') % lat0, ('%d' if lon0 < 0 else '%02d') % lon0)
    with open(name, 'wb') as f:
        f.write(b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, rows, 4, 3, 0, 0, 0))
                + chunk(b'PLTE', palette) + chunk(b'IDAT', zlib.compress(bytes(raw), 9)) + chunk(b'IEND', b''))
    print(name, width, 'x', rows, 'levels', levels)


for corner in sorted({top_left(lat, lon) for lat, lon, _ in locations}):
    tile(*corner)
