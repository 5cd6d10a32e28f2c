#!/bin/sh
# Runs the history-client tag picker (004) or server list configurator (005) in `Host control` over the
# SQL Server stand-in: starts the stand-in on a port in a fresh folder, adds the sample tags
# (004-tags.sql) to its history database and the sample server list (005-servers.xml), then the control.
# Usage: stubs/Host/samples/004-tagpicker.sh [aaTagPicker|aaServerListConfigurator] [port]
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../../.." && pwd)
type=${1:-aaTagPicker}
port=${2:-14330}
work=$(mktemp -d)
mkdir -p "$work/data" "$work/config/ElleLix/HistorianClient"
mono "$root/stubs/SqlServer/bin/Debug/net48/SqlServer.exe" "$port" "$work/data" &
sql=$!
trap 'kill $sql' EXIT
sleep 3
python3 -c "import sqlite3,sys; c=sqlite3.connect(sys.argv[1]); c.executescript(open(sys.argv[2]).read()); c.commit()" \
  "$work/data/Runtime.db" "$here/004-tags.sql"
sed "s/127.0.0.1,14330/127.0.0.1,$port/" "$here/005-servers.xml" > "$work/config/ElleLix/HistorianClient/servers.xml"
XDG_CONFIG_HOME="$work/config" MONO_IOMAP=all mono "$root/stubs/Host/bin/Debug/net48/Host.exe" control "ElleLix.HistClient.UI.$type"
