#!/bin/sh
# Stand-in for the game: writes the arguments it got to last-run.txt beside itself and runs for
# GAME_SECONDS seconds (5 by default).
cd "$(dirname "$0")"
echo "$@" > last-run.txt
sleep "${GAME_SECONDS:-5}"
