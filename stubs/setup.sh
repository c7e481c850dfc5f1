#!/usr/bin/env bash
# Stand-in for the .NET Framework 3.5 compilers (csc.exe, vbc.exe) that Compiler, VALSAFEN.Tray and
# VALSAFEN.VSA run: installs Mono and Xvfb where they are missing, restores the solution
# (stubs/Compilers fetches Roslyn's compilers, NuGet package Microsoft.Net.Compilers.Toolset 4.0.1)
# and links their folder to /Microsoft.NET/Framework/v3.5, where the code looks under Mono. Run as
# root.
set -e
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
dotnet restore VALSAFEN.slnx
mkdir -p /Microsoft.NET/Framework
ln -sfn "${NUGET_PACKAGES:-$HOME/.nuget/packages}/microsoft.net.compilers.toolset/4.0.1/tasks/net472" /Microsoft.NET/Framework/v3.5
