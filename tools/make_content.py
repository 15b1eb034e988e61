#!/usr/bin/env python3
"""Writes one placeholder asset per line of tools/assets.txt into GameContent/.

Each asset is an uncompressed XNB ("XNBd", version 5) read by MonoGame 3.8.3 DesktopGL:
  Texture2D    16x16 plain colour (SurfaceFormat.Color)
  SpriteFont   chars 32-126 drawn from the 5x7 pixel font below (6x scale), default char '?'
  SoundEffect  0.1 s of silent 16-bit mono PCM
  Song         a relative .ogg name and a duration; tools/silent.ogg (1 s) is copied beside it
  Model        one bone, one mesh, one part (a small box: position/normal/texcoord, 16-bit
               indices) with a BasicEffect whose texture is Placeholder/ModelTexture (grey;
               Placeholder/SkyTexture, near black, for M\\Sky\\ models)
  Effect       an MGFX v10 OpenGL blob with the listed parameters and techniques. "Effects\\Desaturate"
               (used with SpriteBatch) has a pixel shader that greys the sprite; the other
               effects draw nothing (their vertex shader puts every vertex outside the view).
Files read outside ContentManager: OggFile (Music\\X.ogg, a copy of tools/silent.ogg) and CursorFile
(Cursors\\X.cur / .ani: Windows cursor formats, 32x32 32-bit arrow, hotspot 3,3, one frame).
Asset names are laid out as sub-folders ('\\' -> '/'), exact case kept.
Run: python3 tools/make_content.py [assets list] [output folder]
"""
import os
import shutil
import struct
import sys
import zlib

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
LIST = os.path.join(ROOT, 'tools', 'assets.txt')
OUT = os.path.join(ROOT, 'GameContent')
SILENT_OGG = os.path.join(ROOT, 'tools', 'silent.ogg')
MG = ', MonoGame.Framework'
CONTENT = 'Microsoft.Xna.Framework.Content.'
MODEL_TEXTURE = 'Placeholder\\ModelTexture'
SKY_TEXTURE = 'Placeholder\\SkyTexture'      # near black, for the sky spheres the camera sits in


# ---------------------------------------------------------------- binary helpers
def i32(v):
    return struct.pack('<i', v)


def f32(*vs):
    return b''.join(struct.pack('<f', v) for v in vs)


def u7(v):
    out = b''
    while v >= 0x80:
        out += bytes([(v & 0x7F) | 0x80])
        v >>= 7
    return out + bytes([v])


def string(s):
    data = s.encode('utf-8')
    return u7(len(data)) + data


def xnb(readers, body, shared=b'', shared_count=0):
    content = u7(len(readers)) + b''.join(string(CONTENT + r + MG) + i32(0) for r in readers)
    content += u7(shared_count) + body + shared
    return b'XNBd' + bytes([5, 0]) + i32(10 + len(content)) + content


# ---------------------------------------------------------------- Texture2D
def texture_body(width, height, pixels):
    return i32(0) + i32(width) + i32(height) + i32(1) + i32(len(pixels)) + pixels


def colour_for(name):
    # Plain placeholder colours (premultiplied RGBA), by folder.
    n = name.replace('\\', '/').lower()
    if n.startswith('cursors/'):
        return (255, 255, 255, 255)
    if n in ('t/it/mm/blankpanel', 't/it/mm/tutorialbackgroundcover') or n.startswith('t/it/mm/menupanel3scroll'):
        return (0, 0, 0, 0)                 # full-screen covers and list covers: see-through
    if n.startswith('t/it/') and n.endswith('down'):
        return (60, 76, 104, 220)          # pressed / highlighted button states stand out
    if n.startswith('t/it/'):
        return (30, 38, 52, 200)
    if n.startswith('t/') or n == 'placeholder/skytexture':
        return (6, 8, 16, 255)
    return (128, 128, 128, 255)


def texture(name, size=16):
    pixels = bytes(colour_for(name)) * (size * size)
    return xnb(['Texture2DReader'], u7(1) + texture_body(size, size, pixels))


# ---------------------------------------------------------------- SpriteFont
# A plain 5x7 pixel font for chars 32-126: 7 rows per char (9 for g j p q y, which go 2 rows below the
# base line), 5 bits per row (0x10 = left column).
FONT = """
00 00 00 00 00 00 00|04 04 04 04 04 00 04|0A 0A 00 00 00 00 00|0A 0A 1F 0A 1F 0A 0A
04 0F 14 0E 05 1E 04|18 19 02 04 08 13 03|0C 12 14 08 15 12 0D|04 04 00 00 00 00 00
02 04 08 08 08 04 02|08 04 02 02 02 04 08|00 04 15 0E 15 04 00|00 04 04 1F 04 04 00
00 00 00 00 0C 04 08|00 00 00 1F 00 00 00|00 00 00 00 00 0C 0C|00 01 02 04 08 10 00
0E 11 13 15 19 11 0E|04 0C 04 04 04 04 0E|0E 11 01 02 04 08 1F|1F 02 04 02 01 11 0E
02 06 0A 12 1F 02 02|1F 10 1E 01 01 11 0E|06 08 10 1E 11 11 0E|1F 01 02 04 08 08 08
0E 11 11 0E 11 11 0E|0E 11 11 0F 01 02 0C|00 0C 0C 00 0C 0C 00|00 0C 0C 00 0C 04 08
02 04 08 10 08 04 02|00 00 1F 00 1F 00 00|08 04 02 01 02 04 08|0E 11 01 02 04 00 04
0E 11 01 0D 15 15 0E|0E 11 11 11 1F 11 11|1E 11 11 1E 11 11 1E|0E 11 10 10 10 11 0E
1C 12 11 11 11 12 1C|1F 10 10 1E 10 10 1F|1F 10 10 1E 10 10 10|0E 11 10 17 11 11 0F
11 11 11 1F 11 11 11|0E 04 04 04 04 04 0E|07 02 02 02 02 12 0C|11 12 14 18 14 12 11
10 10 10 10 10 10 1F|11 1B 15 15 11 11 11|11 11 19 15 13 11 11|0E 11 11 11 11 11 0E
1E 11 11 1E 10 10 10|0E 11 11 11 15 12 0D|1E 11 11 1E 14 12 11|0F 10 10 0E 01 01 1E
1F 04 04 04 04 04 04|11 11 11 11 11 11 0E|11 11 11 11 11 0A 04|11 11 11 15 15 15 0A
11 11 0A 04 0A 11 11|11 11 11 0A 04 04 04|1F 01 02 04 08 10 1F|0E 08 08 08 08 08 0E
00 10 08 04 02 01 00|0E 02 02 02 02 02 0E|04 0A 11 00 00 00 00|00 00 00 00 00 00 1F
08 04 02 00 00 00 00|00 00 0E 01 0F 11 0F|10 10 16 19 11 11 1E|00 00 0E 10 10 11 0E
01 01 0D 13 11 11 0F|00 00 0E 11 1F 10 0E|06 09 08 1C 08 08 08|00 00 0F 11 11 11 0F 01 0E
10 10 16 19 11 11 11|04 00 0C 04 04 04 0E|02 00 06 02 02 02 02 12 0C|10 10 12 14 18 14 12
0C 04 04 04 04 04 0E|00 00 1A 15 15 11 11|00 00 16 19 11 11 11|00 00 0E 11 11 11 0E
00 00 1E 11 11 11 1E 10 10|00 00 0F 11 11 11 0F 01 01|00 00 16 19 10 10 10|00 00 0E 10 0E 01 1E
08 08 1C 08 08 09 06|00 00 11 11 11 13 0D|00 00 11 11 11 0A 04|00 00 11 11 15 15 0A
00 00 11 0A 04 0A 11|00 00 11 11 11 11 0F 01 0E|00 00 1F 02 04 08 1F|02 04 04 08 04 04 02
04 04 04 04 04 04 04|08 04 04 02 04 04 08|00 00 08 15 02 00 00
"""
GLYPHS = [([int(b, 16) for b in g.split()] + [0, 0])[:9] for g in FONT.replace('\n', '|').split('|') if g.strip()]
assert len(GLYPHS) == 95

# Pixel scale of the 5x7 font. The game draws text scaled down by about 0.3-0.6 (e.g. InterfaceObject:
# fontSize * 0.5 / 1920 * viewport width), so the fonts are big: 30x42 glyphs (54 with descenders), line spacing 60.
FONT_SCALE = 6


def sprite_font(name):
    s = FONT_SCALE
    cell_w, cell_h = 6 * s, 10 * s         # 5x9 glyph, 1 column gap, 1 row above
    cols = 16
    rows = (len(GLYPHS) + cols - 1) // cols
    width, height = cols * cell_w, rows * cell_h
    pixels = bytearray(width * height * 4)
    glyph_rects, crop_rects, kerning = [], [], []
    for n, glyph in enumerate(GLYPHS):
        gx, gy = (n % cols) * cell_w, (n // cols) * cell_h
        for row, bits in enumerate(glyph):
            for col in range(5):
                if bits & (0x10 >> col):
                    for dy in range(s):
                        for dx in range(s):
                            p = ((gy + s + row * s + dy) * width + gx + col * s + dx) * 4
                            pixels[p:p + 4] = b'\xff\xff\xff\xff'
        glyph_rects.append((gx, gy, 5 * s, cell_h))
        crop_rects.append((0, 0, 5 * s, cell_h))
        kerning.append((0.0, 5.0 * s, 1.0 * s))
    readers = ['SpriteFontReader', 'Texture2DReader',
               'ListReader`1[[Microsoft.Xna.Framework.Rectangle' + MG + ']]', 'RectangleReader',
               'ListReader`1[[System.Char, mscorlib]]', 'CharReader',
               'ListReader`1[[Microsoft.Xna.Framework.Vector3' + MG + ']]', 'Vector3Reader']
    body = u7(1)
    body += u7(2) + texture_body(width, height, bytes(pixels))
    body += u7(3) + i32(len(glyph_rects)) + b''.join(b''.join(i32(v) for v in r) for r in glyph_rects)
    body += u7(3) + i32(len(crop_rects)) + b''.join(b''.join(i32(v) for v in r) for r in crop_rects)
    body += u7(5) + i32(95) + bytes(range(32, 127))
    body += i32(cell_h)                      # line spacing
    body += f32(0.0)                         # spacing
    body += u7(7) + i32(len(kerning)) + b''.join(f32(*k) for k in kerning)
    body += b'\x01' + b'?'                   # default character
    return xnb(readers, body)


# ---------------------------------------------------------------- SoundEffect / Song
def sound_effect():
    rate, samples = 22050, 2205
    fmt = struct.pack('<HHIIHHH', 1, 1, rate, rate * 2, 2, 16, 0)
    data = bytes(samples * 2)
    body = u7(1) + i32(len(fmt)) + fmt + i32(len(data)) + data + i32(0) + i32(samples) + i32(100)
    return xnb(['SoundEffectReader'], body)


def song(name):
    ogg = name.replace('\\', '/').split('/')[-1] + '.ogg'
    return xnb(['SongReader', 'Int32Reader'], u7(1) + string(ogg) + u7(2) + i32(1000))


# ---------------------------------------------------------------- Model
def box_mesh(h=0.3):
    verts, idx = b'', []
    faces = [((1, 0, 0), (0, 1, 0), (0, 0, 1)), ((-1, 0, 0), (0, 0, 1), (0, 1, 0)),
             ((0, 1, 0), (0, 0, 1), (1, 0, 0)), ((0, -1, 0), (1, 0, 0), (0, 0, 1)),
             ((0, 0, 1), (1, 0, 0), (0, 1, 0)), ((0, 0, -1), (0, 1, 0), (1, 0, 0))]
    for n, (nrm, u, v) in enumerate(faces):
        for cu, cv in ((-1, -1), (1, -1), (1, 1), (-1, 1)):
            pos = [h * (nrm[k] + cu * u[k] + cv * v[k]) for k in range(3)]
            verts += f32(*pos) + f32(*nrm) + f32((cu + 1) / 2, (cv + 1) / 2)
        b = n * 4
        idx += [b, b + 2, b + 1, b, b + 3, b + 2]   # clockwise = front face in XNA
    return verts, idx


def model(name):
    verts, idx = box_mesh()
    identity = f32(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1)
    readers = ['ModelReader', 'StringReader', 'VertexBufferReader', 'IndexBufferReader', 'BasicEffectReader',
               'VertexDeclarationReader']   # read raw by the vertex buffer reader, but must be listed
    body = u7(1)
    body += struct.pack('<I', 1) + u7(2) + string('Root') + identity      # bones
    body += b'\x00' + struct.pack('<I', 0)                                 # root: no parent, no children
    body += i32(1)                                                         # meshes
    body += u7(2) + string('Mesh') + b'\x01' + f32(0, 0, 0, 0.52) + u7(0)  # name, bone, sphere, tag
    body += i32(1) + i32(0) + i32(24) + i32(0) + i32(12) + u7(0)           # one part
    body += u7(1) + u7(2) + u7(3)                                          # shared: VB, IB, effect
    body += b'\x01' + u7(0)                                                # root bone, tag
    decl = i32(32) + i32(3) + i32(0) + i32(2) + i32(0) + i32(0) \
        + i32(12) + i32(2) + i32(3) + i32(0) + i32(24) + i32(1) + i32(2) + i32(0)
    shared = u7(3) + decl + struct.pack('<I', 24) + verts
    ib = b''.join(struct.pack('<H', i) for i in idx)
    shared += u7(4) + b'\x01' + i32(len(ib)) + ib
    depth = name.replace('\\\\', '\\').count('\\')
    texture_name = SKY_TEXTURE if name.startswith('M\\Sky\\') else MODEL_TEXTURE
    tex_ref = '../' * depth + texture_name.replace('\\', '/')
    shared += u7(5) + string(tex_ref) + f32(1, 1, 1) + f32(0, 0, 0) + f32(0, 0, 0) + f32(16, 1) + b'\x00'
    return xnb(readers, body, shared, 3)


# ---------------------------------------------------------------- Effect (MGFX v10, OpenGL)
POS_FIXUP = ('\tgl_Position.y = gl_Position.y * posFixup.y;\n'
             '\tgl_Position.xy += posFixup.zw * gl_Position.ww;\n'
             '\tgl_Position.z = gl_Position.z * 2.0 - gl_Position.w;\n')
HIDDEN_VS = ('#ifdef GL_ES\nprecision highp float;\nprecision mediump int;\n#endif\n\n'
             'uniform vec4 posFixup;\nattribute vec4 vs_v0;\n\nvoid main()\n{\n'
             '\tgl_Position = vec4(vs_v0.xyz * 0.0 + 2.0, 1.0);\n' + POS_FIXUP + '}\n')
HIDDEN_PS = ('#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n\n'
             'void main()\n{\n\tgl_FragColor = vec4(0.0);\n}\n')
DESATURATE_PS = ('#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n\n'
                 'uniform sampler2D ps_s0;\nvarying vec4 vFrontColor;\nvarying vec4 vTexCoord0;\n\n'
                 'void main()\n{\n\tvec4 c = texture2D(ps_s0, vTexCoord0.xy) * vFrontColor;\n'
                 '\tfloat g = dot(c.rgb, vec3(0.3, 0.59, 0.11));\n\tgl_FragColor = vec4(g, g, g, c.a);\n}\n')

PARAM_FORMS = {  # kind -> (class, type, rows, columns)
    'matrix': (2, 3, 4, 4), 'vector': (1, 3, 1, 4), 'float': (0, 3, 1, 1),
    'bool': (0, 1, 1, 1), 'texture': (3, 7, 0, 0),
}


def shader(vertex, code, samplers=(), attributes=()):
    out = (b'\x01' if vertex else b'\x00') + i32(len(code)) + code.encode('ascii')
    out += bytes([len(samplers)])
    for sname, param in samplers:
        out += b'\x00\x00\x00' + b'\x00' + string(sname) + bytes([param])
    out += b'\x00'                                     # no constant buffers
    out += bytes([len(attributes)])
    for aname, usage, index in attributes:
        out += string(aname) + bytes([usage, index]) + struct.pack('<h', 0)
    return out


def effect(name, spec):
    techs = [s.split(':', 1)[1] for s in spec if s.startswith('technique:')]
    params = [s.split(':', 1) for s in spec if not s.startswith('technique:')]
    sprite = not any(kind == 'matrix' for _, kind in params)
    if sprite and not any(kind == 'texture' for _, kind in params):
        params.append(['Texture', 'texture'])          # the sampler's texture parameter
    blob = i32(0)                                       # constant buffers
    if sprite:
        tex_index = [p for p, _ in params].index(next(p for p, k in params if k == 'texture'))
        blob += i32(1) + shader(False, DESATURATE_PS, [('ps_s0', tex_index)])
        vs_index, ps_index = -1, 0
    else:
        blob += i32(2) + shader(True, HIDDEN_VS, attributes=[('vs_v0', 0, 0)]) + shader(False, HIDDEN_PS)
        vs_index, ps_index = 0, 1
    blob += i32(len(params))
    for pname, kind in params:
        cls, typ, rows, cols = PARAM_FORMS[kind]
        blob += bytes([cls, typ]) + string(pname) + string('') + i32(0) + bytes([rows, cols]) + i32(0) + i32(0)
        if typ in (1, 2, 3):
            blob += f32(*([0.0] * (rows * cols)))
    blob += i32(len(techs))
    for t in techs:
        blob += string(t) + i32(0) + i32(1) + string('P0') + i32(0) + i32(vs_index) + i32(ps_index) + b'\x00\x00\x00'
    key = zlib.crc32(name.encode('utf-8')) & 0x7FFFFFFF  # own cache key per effect
    mgfx = b'MGFX' + bytes([10, 0]) + i32(key) + blob + b'MGFX'
    return xnb(['EffectReader'], u7(1) + i32(len(mgfx)) + mgfx)


# ---------------------------------------------------------------- cursor files (.cur / .ani)
def cur_file(name, size=32, hot=3):
    # A small arrow in its own colour (from the name), 32-bit BGRA, rows bottom-up, then the AND mask.
    crc = zlib.crc32(name.encode('utf-8'))
    colour = bytes([64 + (crc & 0x7F), 64 + ((crc >> 8) & 0x7F), 64 + ((crc >> 16) & 0x7F), 255])
    pixels = b''
    for row in range(size):
        y = size - 1 - row
        for x in range(size):
            inside = x <= y and x + y <= 20
            edge = inside and (x == 0 or x == y or x + y >= 19)
            pixels += (b'\x00\x00\x00\xff' if edge else colour) if inside else bytes(4)
    mask = bytes(size * 4)
    image = struct.pack('<IiiHHIIiiII', 40, size, size * 2, 1, 32, 0, len(pixels), 0, 0, 0, 0) + pixels + mask
    return struct.pack('<HHH', 0, 2, 1) + struct.pack('<BBBBHHII', size, size, 0, 0, hot, hot, len(image), 22) + image


def riff_chunk(tag, data):
    return tag + struct.pack('<I', len(data)) + data + (b'\x00' if len(data) % 2 else b'')


def cursor_file(name):
    cur = cur_file(name)
    if not name.lower().endswith('.ani'):
        return cur
    anih = riff_chunk(b'anih', struct.pack('<9I', 36, 1, 1, 0, 0, 0, 0, 10, 1))
    frames = riff_chunk(b'LIST', b'fram' + riff_chunk(b'icon', cur))
    return riff_chunk(b'RIFF', b'ACON' + anih + frames)


# ---------------------------------------------------------------- main
def path_of(out, name, ext):
    parts = [p for p in name.split('\\') if p]
    return os.path.join(out, *parts) + ext


def write(path, data):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)


def main():
    src = sys.argv[1] if len(sys.argv) > 1 else LIST
    out = sys.argv[2] if len(sys.argv) > 2 else OUT
    counts = {}
    lines = [l.split() for l in open(src, encoding='utf-8') if l.strip() and not l.startswith('#')]
    lines += [['Texture2D', MODEL_TEXTURE], ['Texture2D', SKY_TEXTURE]]
    for kind, name, *spec in lines:
        target = path_of(out, name, '.xnb')
        if kind == 'Texture2D':
            write(target, texture(name))
        elif kind == 'SpriteFont':
            write(target, sprite_font(name))
        elif kind == 'SoundEffect':
            write(target, sound_effect())
        elif kind == 'Song':
            write(target, song(name))
            shutil.copyfile(SILENT_OGG, path_of(out, name, '.ogg'))
        elif kind == 'Model':
            write(target, model(name))
        elif kind == 'Effect':
            write(target, effect(name, spec))
        elif kind == 'OggFile':     # read by SongManager itself: GameContent/Music/<name>.ogg
            os.makedirs(os.path.dirname(path_of(out, name, '')), exist_ok=True)
            shutil.copyfile(SILENT_OGG, path_of(out, name, ''))
        elif kind == 'CursorFile':  # read by Game1.LoadAnimatedCursor: GameContent/Cursors/<name>.cur/.ani
            write(path_of(out, name, ''), cursor_file(name))
        else:
            raise SystemExit('unknown kind %r in %s' % (kind, src))
        counts[kind] = counts.get(kind, 0) + 1
    print('wrote', sum(counts.values()), 'assets into', out, counts)


if __name__ == '__main__':
    main()
