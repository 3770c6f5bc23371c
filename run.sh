#!/usr/bin/env bash
# Builds and runs the project on this machine: ./run.sh test | setup | client | monitor <extension> <docEntry>
# Installs Mono, PostgreSQL 15 and Xvfb when they are missing and starts PostgreSQL.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
CONF=Debug

need() {
	local missing=()
	command -v mono >/dev/null || missing+=(mono-complete)
	[ -x /usr/lib/postgresql/15/bin/postgres ] || missing+=(postgresql-15)
	command -v Xvfb >/dev/null || missing+=(xvfb)
	if [ ${#missing[@]} -gt 0 ]; then
		apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
	fi
	pg_lsclusters -h | grep -q online || pg_ctlcluster 15 main start
	su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname='sa'\"" | grep -q 1 ||
		su postgres -c "psql -qc \"CREATE ROLE sa LOGIN SUPERUSER PASSWORD '<db-password>'\""
}

# makes the company database $1 (fresh when $2 is 'fresh') with the standard tables of stubs/sql
company_db() {
	if [ "${2:-}" = fresh ]; then su postgres -c "dropdb --if-exists '$1'"; fi
	su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname='$1'\"" | grep -q 1 || su postgres -c "createdb -O sa '$1'"
	PGPASSWORD='<db-password>' psql -q -h localhost -U sa -d "$1" -v ON_ERROR_STOP=1 -f stubs/sql/company.sql
}

xvfb() {
	if [ -z "${DISPLAY:-}" ]; then
		Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
		export DISPLAY=:99
		sleep 1
	fi
}

need
case "${1:-test}" in
	test)
		dotnet build -c $CONF OblaRo.sln
		xvfb
		mono tests/bin/$CONF/net48/xunit.console.exe tests/bin/$CONF/net48/Fensanix.Sbo.Garratec.OblaRo.Tests.dll -parallel none -noshadow
		;;
	setup)
		company_db SBODemo_US_56
		dotnet build -c $CONF AddUpdateData/AddUpdateData.csproj
		mono AddUpdateData/bin/$CONF/net48/AddUpdateData.exe
		;;
	client)
		company_db SBODemo_US_56
		dotnet build -c $CONF stubs/SboClient/SboClient.csproj
		xvfb
		mono stubs/SboClient/bin/$CONF/net48/SboClient.exe "${@:2}"
		;;
	monitor)
		company_db SBODemo_US_56
		# the configured export path IM_O_CP is a Windows path; here the files go to ./out
		PGPASSWORD='<db-password>' psql -q -h localhost -U sa -d SBODemo_US_56 -c "UPDATE \"TORDENIA_SBODemo_US_56\".\"TORDENIA_CONF\" SET \"ConfigValue\" = '$PWD/out' WHERE \"Code\" = 'IM_O_CP' AND \"ConfigValue\" LIKE 'C:%'"
		dotnet build -c $CONF stubs/InterfaceMonitor/InterfaceMonitor.csproj
		mono stubs/InterfaceMonitor/bin/$CONF/net48/InterfaceMonitor.exe "${@:2}"
		;;
esac
