#!/usr/bin/env python3
"""Builds tools/assets.txt: every content asset the game in src/ loads, one per line.

Line forms (names exactly as the code passes them, backslashes and case kept):
    Texture2D T\\IT\\MM\\BlankPanel
    Effect Effects\\InstancedModel technique:HardwareInstancing World:matrix reColor:bool ...
The list is found by reading src/*.cs:
  - Content.Load<T>("literal") calls;
  - interface textures, which InterfaceObject loads as "T\\IT\\" + a name that the callers pass
    as a literal (MM\\..., UnitP\\..., IB\\..., ...), and "T\\..." literals held in variables before
    loading (MiniMap, HealthBars), plus the few names built at run time
    (colour buttons, map previews, border pieces);
  - sound names passed to SoundController (all "Sounds\\SE\\..." and "Sounds\\VE\\..." literals);
  - files read outside ContentManager: "X.ogg" literals (SongManager, GameContent/Music) and
    "X.ani"/"X.cur" literals (Game1.LoadAnimatedCursor, GameContent/Cursors);
  - for each effect, the parameters and techniques the code sets on the variable it is loaded into.
Lines of tools/assets-extra.txt (same form) are added as they are.
Run: python3 tools/scan_assets.py   (then python3 tools/make_content.py)
"""
import glob
import os
import re
import sys

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
SRC = os.path.join(ROOT, 'src')
OUT = os.path.join(ROOT, 'tools', 'assets.txt')
EXTRA = os.path.join(ROOT, 'tools', 'assets-extra.txt')

# First folders of the names that InterfaceObject loads as "T\IT\" + name.
IT_ROOTS = {'MM', 'UnitP', 'IB', 'HexP', 'HexB', 'TI', 'Map', 'B', 'MapP', 'LS', 'ModeP', 'A'}

# Effect parameter kinds, by name (how the code sets them; see the SetValue calls).
PARAM_KINDS = {
    'World': 'matrix', 'View': 'matrix', 'Projection': 'matrix', 'WorldViewProjection': 'matrix',
    'Texture': 'texture', 'Texture2': 'texture', 'Texture3': 'texture', 'Texture4': 'texture',
    'CloudTexture': 'texture',
    'AmbientLight': 'vector', 'DiffuseLight': 'vector', 'CameraDirection': 'vector',
    'CameraPosition': 'vector', 'SunPosition': 'vector', 'FogColor': 'vector', 'fogColor': 'vector',
    'playerColor': 'vector', 'moveTextureCoords': 'vector',
    'reColor': 'bool', 'isExhaust': 'bool', 'wrapAround': 'bool', 'usesTexture2': 'bool',
    'usesTexture3': 'bool', 'usesTexture4': 'bool', 'usesColorForSpeed': 'bool',
    'roundsAlphaDown': 'bool', 'shouldMultiplyCoords': 'bool', 'cameraPositionSet': 'bool',
    'isExpanded': 'bool',
}

LIT = re.compile(r'(@?)"((?:[^"\\\n]|\\.)*)"')
LOAD = re.compile(r'Load\s*<\s*([A-Za-z0-9_.]+)\s*>\s*\(\s*(@?)"((?:[^"\\]|\\.)*)"\s*\)')
EFFECT_ASSIGN = re.compile(r'([A-Za-z_][\w.]*)\s*=\s*(?:\(Effect\)\s*)?[\w.]*Load\s*<Effect>\s*\(\s*(@?)"((?:[^"\\]|\\.)*)"')
PARAM_USE = re.compile(r'([A-Za-z_][\w.]*)\.Parameters\["(\w+)"\]\.SetValue\s*\(([^;]*)')
TECH_USE = re.compile(r'([A-Za-z_][\w.]*)\.Techniques\["(\w+)"\]')
SIMPLE_NAME = re.compile(r'^[A-Za-z0-9_\-\\]+$')
LOAD_CONCAT = re.compile(r'Load\s*<\s*([A-Za-z0-9_.]+)\s*>\s*\(\s*(@?)"((?:[^"\\]|\\.)*)"\s*\+')

# Load("prefix" + value) calls: (file, kind, prefix) -> the values the code can give (read from that file).
CONCAT_LOADS = {
    ('LaserBoltWhite1.cs', 'Model', 'M\\P\\'): ['laserBoltWhite1'],
    ('SkySphere.cs', 'Model', 'M\\Sky\\skySphere'): ['1', '2', '3', '4'],
    ('SkySphere.cs', 'Model', 'M\\Sky\\skySphereP'): ['1', '2', '3', '4'],
    ('SpriteEffectPlanet1Debris.cs', 'Model', 'M\\P\\planet1Debris'): ['1', '2', '3', '4'],
    ('SpriteEffectUCruiser1Debris.cs', 'Model', 'M\\P\\unionCruiser1Debris'): [str(i) for i in range(9)],
    ('SpriteEffectUpgrade1.cs', 'Model', 'M\\P\\'): ['upgradeSpriteCredits', 'upgradeSpriteExp', 'upgradeSpriteW1',
                                                      'upgradeSpriteDoubleP', 'upgradeSprite1'],
}


def unescape(text, verbatim):
    if verbatim:
        return text.replace('""', '"')
    return re.sub(r'\\(.)', lambda m: {'n': '\n', 't': '\t', 'r': '\r', '0': '\0'}.get(m.group(1), m.group(1)), text)


def class_key(path, var):
    # Partial classes live in Name.cs, Name.Part.cs, ...: one key per class and variable.
    base = os.path.basename(path).split('.')[0]
    var = var[5:] if var.startswith('this.') else var
    return (base, var)


def main():
    assets = {}          # (kind, name) -> extra text
    effect_vars = {}     # class key -> set of effect names
    effect_params = {}   # class key -> {param: kind}
    effect_techs = {}    # class key -> set of technique names
    unknown = set()

    def add(kind, name, extra=''):
        assets.setdefault((kind, name), extra)

    for path in sorted(glob.glob(os.path.join(SRC, '*.cs'))):
        text = open(path, encoding='utf-8-sig', errors='replace').read()
        for m in LOAD.finditer(text):
            add(m.group(1).split('.')[-1], unescape(m.group(3), m.group(2)))
        for m in LOAD_CONCAT.finditer(text):
            kind, prefix = m.group(1).split('.')[-1], unescape(m.group(3), m.group(2))
            values = CONCAT_LOADS.get((os.path.basename(path), kind, prefix))
            if values is None:
                print('not expanded: %s Load<%s>("%s" + ...)' % (os.path.basename(path), kind, prefix), file=sys.stderr)
            for value in values or ():
                add(kind, prefix + value)
        for m in EFFECT_ASSIGN.finditer(text):
            key = class_key(path, m.group(1).split()[-1])
            effect_vars.setdefault(key, set()).add(unescape(m.group(3), m.group(2)))
        for m in PARAM_USE.finditer(text):
            name = m.group(2)
            kind = PARAM_KINDS.get(name, 'float')
            if name not in PARAM_KINDS and re.search(r'\b(true|false|Vector|Matrix|Texture)\b', m.group(3)):
                unknown.add(name)
            effect_params.setdefault(class_key(path, m.group(1)), {})[name] = kind
        for m in TECH_USE.finditer(text):
            effect_techs.setdefault(class_key(path, m.group(1)), set()).add(m.group(2))
        for m in LIT.finditer(text):
            value = unescape(m.group(2), m.group(1))
            if not SIMPLE_NAME.match(value.replace('.', '_')) or value.endswith('\\'):
                continue
            if re.match(r'^[\w\-]+\.ogg$', value):               # SongManager's own music files
                add('OggFile', 'Music\\' + value)
            elif re.match(r'^[\w\-]+\.(ani|cur)$', value):       # Game1.LoadAnimatedCursor's files
                add('CursorFile', 'Cursors\\' + value)
            first = value.split('\\')[0]
            if '\\' not in value:
                continue
            if first in IT_ROOTS:
                add('Texture2D', 'T\\IT\\' + value)
            elif first == 'T':                                     # full texture names kept in variables
                add('Texture2D', value)
            elif first == 'Sounds' and value.split('\\')[1] in ('SE', 'VE'):
                add('SoundEffect', value)
            elif first == 'Sounds' and value.split('\\')[1] == 'Music':
                add('Song', value)

    # Names built at run time (see InterfaceOptionsMenu.Init.cs, InterfaceSkirmishPanel.cs,
    # InterfaceObject.cs borders, LaserBoltWhite1.cs, Buff/Game1.TechData.cs ground cursors).
    for colour in ('Blue', 'Yellow', 'Red', 'Green', 'Purple', 'Orange', 'Cyan', 'Pink'):
        add('Texture2D', 'T\\IT\\MM\\Color' + colour + 'ButtonUp')
        add('Texture2D', 'T\\IT\\MM\\Color' + colour + 'ButtonDown')
    for i in range(1, 6):
        add('Texture2D', 'T\\IT\\MapP\\map%dPreview' % i)
    for i in range(1, 3):
        add('Texture2D', 'T\\IT\\MapP\\mapMultiGrid%dPreview' % i)
    add('Texture2D', 'T\\IT\\MapP\\mapSystem1Preview')
    for folder in ('B1', 'B2', 'B2W', 'B3'):
        for piece in ('Top', 'Bottom', 'Left', 'Right', 'TopLeft', 'TopRight', 'BottomLeft', 'BottomRight'):
            add('Texture2D', 'T\\IT\\B\\' + folder + '\\' + piece)
    add('Model', 'M\\abilityTargetCircle1')
    add('Model', 'M\\microwaveTargetCircle')

    # Effects: each gets the parameters and techniques set on the variables it is loaded into.
    for key, names in effect_vars.items():
        for name in names:
            entry = assets.setdefault(('Effect', name), {})
            if not isinstance(entry, dict):
                entry = assets[('Effect', name)] = {}
            entry.setdefault('params', {}).update(effect_params.get(key, {}))
            entry.setdefault('techs', set()).update(effect_techs.get(key, set()))

    for key in sorted(set(effect_params) - set(effect_vars)):
        print('effect parameters set on %s.%s, which loads no effect: check' % key, file=sys.stderr)
    lines = []
    for (kind, name), extra in sorted(assets.items(), key=lambda kv: (kv[0][0], kv[0][1].lower())):
        if isinstance(extra, dict):
            techs = sorted(extra.get('techs', ())) or ['Technique1']
            params = extra.get('params', {})
            extra = ' '.join(['technique:' + t for t in techs] +
                             ['%s:%s' % (p, params[p]) for p in sorted(params)])
        lines.append((kind + ' ' + name + (' ' + extra if extra else '')).rstrip())
    if os.path.exists(EXTRA):
        for line in open(EXTRA, encoding='utf-8'):
            line = line.strip()
            if line and not line.startswith('#') and line not in lines:
                lines.append(line)
    with open(OUT, 'w', encoding='utf-8', newline='\n') as f:
        f.write('# Made by tools/scan_assets.py from src/ (and tools/assets-extra.txt). Kind, name as loaded, effect details.\n')
        f.write('\n'.join(lines) + '\n')
    for name in sorted(unknown):
        print('check the kind of effect parameter', name, file=sys.stderr)
    counts = {}
    for line in lines:
        counts[line.split()[0]] = counts.get(line.split()[0], 0) + 1
    print(len(lines), 'assets', counts)


if __name__ == '__main__':
    main()
