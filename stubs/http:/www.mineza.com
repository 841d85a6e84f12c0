#!/bin/sh
# Stand-in for the web browser. Mono starts the website link's text as a program found on PATH,
# so the path of this file under stubs/ is the address it was asked to open.
echo "web browser stand-in: open ${0#*stubs/}"
