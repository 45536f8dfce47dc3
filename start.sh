#!/usr/bin/env bash
# Starts the till against the stand-in servers (stubs/Servers) on this machine.
# Usage: ./start.sh [port]    (uses $DISPLAY when set, else a virtual screen from xvfb-run)
set -euo pipefail
cd "$(dirname "$0")"
port=${1:-5080}
dotnet build CalriVo.slnx -v q -nologo
app=CalriVo/bin/Debug
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
    (cd "$app" && mono ../../../stubs/Servers/bin/Debug/Servers.exe "$port" servers-state.json > servers.log 2>&1 &)
    sleep 2
fi
if [ ! -f "$app/CalriVo.ini" ]; then
    cat > "$app/CalriVo.ini" <<INI
[BaseSet]
SaaSUrl=http://127.0.0.1:$port
MasterSvrUrl=http://127.0.0.1:$port/handler/SaasClientHandler.ashx
SmsJiXinTongUrl=http://127.0.0.1:$port/sys_port/gateway?id={0}&pwd={1}&to={2}&content={3}&time={4}
SmsChengLiYeUrl=http://127.0.0.1:$port/smsSend.do
[SysSet]
PrinterName=PDF
PosBill=POS58
[WeightSet]
WeightFoodNo=1001
INI
fi
cd "$app"
if [ -n "${DISPLAY:-}" ]; then
    MONO_IOMAP=all mono CalriVo.exe
else
    MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono CalriVo.exe
fi
