#!/bin/sh
# Runs the trend (036) in `Host client` with a pen over a local history file: writes ten minutes of
# tag Tank.Level (a slow wave, one sample every 5 s up to now) into a history file of the plain format
# of the history-file stand-in (stubs/HistoryFile) in a fresh folder, then the trend with
# 036-trend-file.run, which starts ITHistoryFileSvc.exe (035) on the port given.
# Usage: stubs/Host/samples/036-trend-file.sh [port]
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../../.." && pwd)
port=${1:-8736}
work=$(mktemp -d)
python3 - "$work/trend.lgh" <<'PY'
import sys, math, datetime
now = datetime.datetime.now()
with open(sys.argv[1], "w") as f:
    f.write("# time\ttag\tvalue\n")
    for i in range(120, -1, -1):
        t = now - datetime.timedelta(seconds=5 * i)
        f.write("%s\tTank.Level\t%.3f\n" % (t.strftime("%Y-%m-%dT%H:%M:%S"), 50 + 30 * math.sin(i / 12.0)))
PY
sed "s|\$HISTDIR|$work|g" "$here/036-trend-file.run" > "$work/036.run"
ITHISTORYFILESVC_URL="http://localhost:$port/ITHistoryFileSvc" MONO_IOMAP=all \
  mono "$root/stubs/Host/bin/Debug/net48/Host.exe" client ElleLix.HistClient.UI.TrendClient \
  --values "$here/036-values.txt" --run "$work/036.run"
