#!/bin/sh
# Runs the history-client publishing form (005) in `Host control` over the SQL Server stand-in: starts the
# stand-in on a port in a fresh folder, registers a report site with one folder per report type in its
# history database, writes the sample server list (005-servers.xml) and a report file, then opens the form
# (the Host logs the servers on, as the publishing program does) with the file and a report name set.
# OK publishes the file into zalleDorReport; the script prints the published rows when the form closes.
# Usage: stubs/Host/samples/005-publishing.sh [port]
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../../.." && pwd)
port=${1:-14330}
work=$(mktemp -d)
mkdir -p "$work/data" "$work/config/ElleLix/HistorianClient"
mono "$root/stubs/SqlServer/bin/Debug/net48/SqlServer.exe" "$port" "$work/data" &
sql=$!
trap 'kill $sql' EXIT
sleep 3
python3 -c "import sqlite3,sys; c=sqlite3.connect(sys.argv[1]); c.executescript('''
INSERT INTO zalleDorReportSite (WISSiteName, SiteURL, SiteVersion) VALUES ('Plant site', 'http://localhost/reports', '1');
INSERT INTO zalleDorReportsFolder (ReportSiteKey, Description, ReportType) VALUES (1, 'Shift reports', 1), (1, 'On demand', 2), (1, 'Daily', 4);'''); c.commit()" \
  "$work/data/Runtime.db"
sed "s/127.0.0.1,14330/127.0.0.1,$port/" "$here/005-servers.xml" > "$work/config/ElleLix/HistorianClient/servers.xml"
printf 'Shift report\n' > "$work/shift.txt"
printf 'FileName=%s\nReportName=Shift report\nApplicationType=Workbook\n' "$work/shift.txt" > "$work/publish.properties"
XDG_CONFIG_HOME="$work/config" MONO_IOMAP=all mono "$root/stubs/Host/bin/Debug/net48/Host.exe" control \
  ElleLix.HistClient.UI.aaPublishingForm "$work/publish.properties"
python3 -c "import sqlite3,sys; [print(r) for r in sqlite3.connect(sys.argv[1]).execute('SELECT ReportKey, Name, ReportType, ReportFolderKey, FileName, ApplicationType, ReportData FROM zalleDorReport')]" \
  "$work/data/Runtime.db"
