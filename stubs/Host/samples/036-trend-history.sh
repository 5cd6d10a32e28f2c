#!/bin/sh
# Runs the trend (036) in `Host client` with a historical pen: starts the SQL Server stand-in on a port
# in a fresh folder, writes ten minutes of history of tag Tank.Level (a slow wave, one sample every
# 5 s up to now) into its history database, then the trend with 036-trend-history.run.
# Usage: stubs/Host/samples/036-trend-history.sh [port]
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../../.." && pwd)
port=${1:-14336}
work=$(mktemp -d)
mkdir -p "$work/data"
mono "$root/stubs/SqlServer/bin/Debug/net48/SqlServer.exe" "$port" "$work/data" &
sql=$!
trap 'kill $sql' EXIT
sleep 3
python3 - "$work/data/Runtime.db" <<'PY'
import sqlite3, sys, math, datetime
c = sqlite3.connect(sys.argv[1])
c.execute("INSERT INTO Tag (TagName, TagType, Description) VALUES ('Tank.Level', 1, 'Tank level')")
c.execute("INSERT INTO AnalogTag (TagName) VALUES ('Tank.Level')")
now = datetime.datetime.now()
for i in range(120, -1, -1):
    t = now - datetime.timedelta(seconds=5 * i)
    v = 50 + 30 * math.sin(i / 12.0)
    c.execute("INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES (?, 'Tank.Level', ?, ?, 0, 192, 192)",
              (t.strftime('%Y-%m-%d %H:%M:%S.000'), v, v))
c.commit()
PY
sed "s/\$HISTSRC/127.0.0.1,$port/g" "$here/036-trend-history.run" > "$work/036.run"
MONO_IOMAP=all mono "$root/stubs/Host/bin/Debug/net48/Host.exe" client ElleLix.HistClient.UI.TrendClient \
  --values "$here/036-values.txt" --run "$work/036.run"
