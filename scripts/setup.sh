#!/bin/bash
# Installs what a new machine lacks to build and run the add-in: Mono, Xvfb and the Firebird server
# (the .NET SDK is on the machine). Source it or run it.
velderel_missing=""
command -v mono >/dev/null || velderel_missing="$velderel_missing mono-complete"
command -v xvfb-run >/dev/null || velderel_missing="$velderel_missing xvfb xauth"
command -v isql-fb >/dev/null || velderel_missing="$velderel_missing firebird3.0-server"
if [ -n "$velderel_missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $velderel_missing >/dev/null
fi
