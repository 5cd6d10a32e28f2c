#!/bin/sh
# Runs the history client over HTTP (003's Use HTTP): starts the SQL-over-HTTP stand-in on a port in a fresh
# folder (SQL login sa, password sa, in its logins.txt), adds the sample tags (004-tags.sql) and an hour of
# their history (a value every 10 minutes) to its history database, then opens the server list configurator
# and, once it is closed, the tag picker (004/005) with `Host control` on an empty server list. In the
# configurator add server 127.0.0.1 with Use HTTP ticked, base URL http://127.0.0.1:<port>/, virtual
# directory Runtime (the database), login sa; once the picker is closed, the script queries the last hour
# of history of the tags in All Tags through 001's retrieval options on the saved list, logged on over HTTP.
# Usage: stubs/Host/samples/003-http.sh [port]
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../../.." && pwd)
port=${1:-8080}
work=$(mktemp -d)
mkdir -p "$work/data" "$work/config/ElleLix/HistorianClient"
printf 'sa=sa\n' > "$work/data/logins.txt"
mono "$root/stubs/SqlHttp/bin/Debug/net48/SqlHttp.exe" "$port" "$work/data" &
http=$!
trap 'kill $http' EXIT
sleep 3
python3 - "$work/data/Runtime.db" "$here/004-tags.sql" <<'PY'
import sqlite3, sys, datetime
c = sqlite3.connect(sys.argv[1])
c.executescript(open(sys.argv[2]).read())
now = datetime.datetime.utcnow().replace(second=0, microsecond=0)
for n, (tag,) in enumerate(c.execute("SELECT TagName FROM AnalogTag").fetchall()):
    for i in range(5, -1, -1):
        v = 10 * (n + 1) + 5 - i
        c.execute("INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES (?, ?, ?, ?, 0, 192, 192)",
                  ((now - datetime.timedelta(minutes=10 * i)).strftime('%Y-%m-%d %H:%M:%S.000'), tag, v, v))
c.commit()
PY
export XDG_CONFIG_HOME="$work/config" MONO_IOMAP=all
mono "$root/stubs/Host/bin/Debug/net48/Host.exe" control ElleLix.HistClient.UI.aaServerListConfigurator
mono "$root/stubs/Host/bin/Debug/net48/Host.exe" control ElleLix.HistClient.UI.aaTagPicker
cat > "$work/query.cs" <<CS
using System.Data; using ElleLix.HistClient.Database;
AppDomain.CurrentDomain.AssemblyResolve += (s, e) => System.Reflection.Assembly.LoadFrom("$root/stubs/Host/bin/Debug/net48/" + new System.Reflection.AssemblyName(e.Name).Name + ".dll");
foreach (IServerInterface server in aaServersFactory.Create(true).Items) {
  if (server.Password == "") server.Password = "sa";
  string message;
  if (!server.LogOn(out message)) { Console.WriteLine(server.Name + ": " + message); continue; }
  Console.WriteLine(server.Name + (server.UseHttp ? ", logged on over HTTP:" : ", logged on:"));
  IGroup all = ((IGroupManage)((IGroup)server).GetGroups().First(g => g.Name == "Public Groups")).FindGroup("All Tags");
  ArrayList tags = new ArrayList();
  using (aaRequest r = new aaRequest(all, new aaFilter(aaFilterTagType.AnalogTags, "", null, null, false, aaSortColumn.TagName, aaSortDirection.Ascending), 100))
    for (int i = 0; i < r.Count; i++) tags.Add(r.GetTag(i));
  aaRetrievalOptions options = new aaRetrievalOptions(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.Delta, 0, 100, 0, aaInterpolationType.ServerDefault, 0, 0,
    aaRetrievalVersion.Latest, aaTimeStampRules.ServerDefault, aaQualityRules.ServerDefault, aaStateCalculation.Average, "", 0, 0, 1000);
  DateTime end = DateTime.UtcNow.AddMinutes(1);
  foreach (DataRowView row in options.GetProcessData(server, tags, end.AddHours(-1), end))
    Console.WriteLine(row[aaRetrievalOptions.DateTimeColumn] + "  " + row[aaRetrievalOptions.TagNameColumn] + "  " + row[aaRetrievalOptions.DoubleValueColumn]);
}
CS
csharp -r:System.Data -r:"$root/stubs/Host/bin/Debug/net48/ElleLix.HistClient.CommonTypes.dll" "$work/query.cs"
