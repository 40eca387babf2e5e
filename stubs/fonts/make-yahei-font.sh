#!/usr/bin/env bash
# Stand-in for the Windows font "Microsoft YaHei" that YoloMarkingUtils asks for by name: Debian's
# DejaVu Sans Bold with its family renamed, installed under /usr/local/share/fonts/.
# Needs Debian's fonts-dejavu-core and python3-fonttools.
set -euo pipefail
mkdir -p /usr/local/share/fonts
/usr/bin/python3 - <<'PY'
from fontTools.ttLib import TTFont

font = TTFont("/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf")
names = {1: "Microsoft YaHei", 4: "Microsoft YaHei Bold", 6: "MicrosoftYaHei-Bold", 16: "Microsoft YaHei"}
for record in font["name"].names:
    if record.nameID in names:
        record.string = names[record.nameID]
font.save("/usr/local/share/fonts/MicrosoftYaHei-Bold.ttf")
PY
if command -v fc-cache >/dev/null; then fc-cache -f /usr/local/share/fonts >/dev/null; fi
