#!/usr/bin/env bash
# Starts the agent server stand-in (stubs/AcdServer) on 127.0.0.1 and then the client pointed at
# it, under Xvfb where no display is set. The stand-in reads its commands from this terminal:
# agents | call <login> [number] | mail <login> [sender] [subject] [| text [| file]] | umsmail <login> [sender] [subject] [| text] | chat <login> [text]
# | notice <login> <text> | queue <group> [number] | info <login> <text> | script <login> <script name or id>
# | browser <login> <address> [<no direct delegation> <feature type> [name]] | dialer | datasets [campaign id] | quit
# (e-mails and chats come through a small mail server on the next port, ACD_PORT + 1)
set -euo pipefail
cd "$(dirname "$0")"
port="${ACD_PORT:-7006}"   # below 32768: the client keeps server ports as short

dotnet build AgentClient.sln -nologo -v q -clp:NoSummary

# The client reads its server list from LocalAgentClientConfig.txt in its working folder:
# RegKey:<base64 of AgentServerConfiguration.Serialize()>, "0;layout;last config id" and then
# "|customer name;customer id;server 1;port 1;server 2;port 2;proxy;proxy port;http;proxy;service (1 = ACD, 2 = OM);config id;;hash;blending id;".
# Two entries: the agent server (ACD) and its dialer (OM), both served by the stand-in.
client=AgentClient.ClientPremium/bin/Debug
config="0;1;0|StandIn;1;127.0.0.1;$port;127.0.0.1;$port;;0;0;0;1;0;;;0;|StandIn;1;127.0.0.1;$port;127.0.0.1;$port;;0;0;0;2;0;;;0;"
rm -f "$client/LocalAgentClientConfig.txt"
echo "RegKey:$(printf %s "$config" | base64 -w0)" > "$client/LocalAgentClientConfig.txt"

# Core finds the server's time zone by its Windows name ("W. Europe Standard Time"); Mono knows
# zones by their IANA names only, so it reads a zone folder that holds that name as well.
zones=$(mktemp -d)
ln -s /usr/share/zoneinfo/* "$zones"
ln -s /usr/share/zoneinfo/Europe/Berlin "$zones/W. Europe Standard Time"
export TZDIR="$zones"

screen=()
[ -z "${DISPLAY:-}" ] && screen=(xvfb-run -a)
(sleep 2; cd "$client" && MONO_IOMAP=all exec "${screen[@]}" mono AgentClient.ClientPremium.exe) &
trap 'kill $! 2>/dev/null || true' EXIT
mono stubs/AcdServer/bin/Debug/AcdServer.exe "$port"
