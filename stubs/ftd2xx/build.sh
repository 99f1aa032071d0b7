#!/bin/sh
# Builds the D2XX stand-in libFTD2XX.so beside this script. Mono loads it for [DllImport("FTD2XX.dll")]
# from the folder of the assembly that imports it, or from LD_LIBRARY_PATH.
cd "$(dirname "$0")" && gcc -shared -fPIC -Wall -o libFTD2XX.so ftd2xx_stub.c
