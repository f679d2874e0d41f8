# Sourced by stubs/fileup.sh and stubs/testar.sh: starts the stand-in of the servers (stubs/servidor.py) for the
# run folder given, gives the run its own HOME (so %APPDATA% is the run's), imports the stand-in's CA for Mono
# and points FileUP at the stand-in through the proxies; it also starts the FTP stand-in (stubs/ftp.py, user fileup,
# password ftp-senha) at FILEUP_FTP and, as root, Debian's sshd as the SFTP server (stubs/sftp.sh) at FILEUP_SFTP,
# also the EasyDoc server (FILEUP_EASYDOC_SFTP), and the SQL Server stand-in (stubs/sqlserver.py, user fileup,
# password sql-senha) at FILEUP_SQLSERVER (host,port, for the config's IP / dbAdress of ESL Desktop and WayOut).
# The stand-ins stop when the sourcing shell exits.
run=$(mkdir -p "$1" && cd "$1" && pwd)
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
rm -f "$run/porta" "$run/porta_ftp" "$run/porta_sql"
python3 "$stubs/servidor.py" "$run" >> "$run/servidor.log" 2>&1 &
servidor_pid=$!
python3 "$stubs/ftp.py" "$run" fileup ftp-senha >> "$run/servidor.log" 2>&1 &
ftp_pid=$!
python3 "$stubs/sqlserver.py" "$run" fileup sql-senha >> "$run/servidor.log" 2>&1 &
sql_pid=$!
trap 'kill $servidor_pid $ftp_pid $sql_pid 2>/dev/null' EXIT
for _ in $(seq 100); do [ -s "$run/porta" ] && [ -s "$run/porta_ftp" ] && [ -s "$run/porta_sql" ] && break; sleep 0.1; done
[ -s "$run/porta" ] && [ -s "$run/porta_ftp" ] && [ -s "$run/porta_sql" ] || { echo "o stand-in não iniciou: $run/servidor.log" >&2; exit 1; }
source "$stubs/sftp.sh"
export FILEUP_RUN=$run FILEUP_STUBS=$stubs FILEUP_FTP=127.0.0.1:$(cat "$run/porta_ftp") FILEUP_SQLSERVER=127.0.0.1,$(cat "$run/porta_sql")
export NUGET_PACKAGES=${NUGET_PACKAGES:-$HOME/.nuget/packages} DOTNET_CLI_HOME=${DOTNET_CLI_HOME:-$HOME}
export HOME=$run/home
mkdir -p "$HOME/.config/Infordoc Gestão Documental"
export http_proxy=http://127.0.0.1:$(cat "$run/porta") https_proxy=http://127.0.0.1:$(cat "$run/porta")
export no_proxy=localhost,127.0.0.1 MONO_IOMAP=all
cert-sync --quiet --user "$run/ca.crt" > /dev/null
