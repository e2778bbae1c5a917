#!/usr/bin/env bash
# The program's start: builds it, starts the SQL Server stand-in on 127.0.0.1,14330 (database
# BRABENORSms made from the schema script in .data/) and the SMS gateway stand-in on port 18080,
# as BRABENOR.Sms/App.config names them, then runs the back end until its input ends (Ctrl+D) or Ctrl+C.
set -euo pipefail
cd "$(dirname "$0")"
for p in BRABENOR.Sms stubs/SqlServer stubs/SmsGateway; do dotnet build "$p" -nologo -v q; done
wait_port() { for _ in $(seq 300); do (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.1; done; echo "no stand-in on port $1" >&2; return 1; }
# The gateway is up once it says it listens: a connection made while its HttpListener starts can crash it.
wait_line() { for _ in $(seq 300); do grep -q listening "$1" 2>/dev/null && return 0; sleep 0.1; done; echo "no stand-in: $1" >&2; return 1; }
rm -rf .data && mkdir .data
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port 14330 --data .data \
  --script BRABENORSms BRABENOR.Sms/sql/BRABENORSms.sql >.data/sqlserver.out 2>&1 &
sql=$!
dotnet stubs/SmsGateway/bin/Debug/net10.0/SmsGateway.dll --port 18080 --account brabenor:123456:1000 --blackwords 赌博,发票 >.data/smsgateway.out 2>&1 &
sms=$!
trap 'kill $sql $sms 2>/dev/null' EXIT
wait_port 14330
wait_line .data/smsgateway.out
MONO_IOMAP=all mono BRABENOR.Sms/bin/Debug/net48/BRABENOR.Sms.exe
