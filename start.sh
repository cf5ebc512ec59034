#!/usr/bin/env bash
# Starts the stand-in web service on 127.0.0.1:8089, then the Visual Studio stand-in with the
# CodeXchange add-in loaded; the service stops when the window closes.
set -e
cd "$(dirname "$0")"
dotnet build CodeXchange.slnx
mono stubs/CodeXchangeService/bin/CodeXchangeServiceHost.exe http://127.0.0.1:8089/ &
service=$!
trap 'kill $service' EXIT
mono stubs/VisualStudio/bin/Debug/net48/VisualStudio.exe
