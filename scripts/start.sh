#!/bin/bash
# Starts the console stand-in on one dialog of the add-in, e.g.
#   bash scripts/start.sh Mode --group-id 1 --object-name Sales
# It builds what is needed, starts the database (kept between runs), and shows the dialog on
# $DISPLAY, or on a virtual display (Xvfb) when there is none.
cd "$(dirname "$0")/.." || exit 1
source scripts/setup.sh
source scripts/db.sh velderel
dotnet build -v q -nologo stubs/ConsoleStandIn/ConsoleStandIn.csproj >/dev/null || dotnet build -nologo stubs/ConsoleStandIn/ConsoleStandIn.csproj || exit 1
if [ -n "$DISPLAY" ]; then
    exec mono stubs/ConsoleStandIn/bin/Debug/net48/ConsoleStandIn.exe "$@"
fi
exec xvfb-run -a mono stubs/ConsoleStandIn/bin/Debug/net48/ConsoleStandIn.exe "$@"
