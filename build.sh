#!/bin/bash
# build.sh        build every project of RankSystem.sln
# build.sh test   build, then run all tests (under xvfb-run when there is no display)
# build.sh start  build, then start RankSystem.exe with its stand-ins (under xvfb-run when there is no display)
# build.sh worker [url|cid|shopid]   build, then run the rank worker CMSX/RangkingCMS.exe with the stand-ins
set -e
cd "$(dirname "$0")"
dotnet build RankSystem.sln -nologo -v q -clp:ErrorsOnly
case "$1" in
  test)
    eval "$(stubs/start-internet.sh tests/bin/Debug/standin-tests.db)"
    export http_proxy no_proxy=127.0.0.1,localhost
    RUNNER=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
    XVFB=; [ -z "$DISPLAY" ] && XVFB="xvfb-run -a"
    set +e
    MONO_IOMAP=all $XVFB mono "$RUNNER" tests/bin/Debug/Tests.dll -parallel none | tee tests/bin/Debug/xunit.log
    rc=${PIPESTATUS[0]}
    sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' tests/bin/Debug/xunit.log |
      awk '{ printf "%d passed, %d failed\n", $1-$2-$3-$4, $2+$3 }' | tail -1
    exit $rc ;;
  start)
    eval "$(stubs/start-internet.sh 004_RankSystem/bin/Debug/standin.db)"
    export http_proxy no_proxy=127.0.0.1,localhost MONO_IOMAP=all PATH="$PWD/stubs/iexplore:$PATH"
    if [ -n "$DISPLAY" ]; then
      exec mono 004_RankSystem/bin/Debug/RankSystem.exe
    fi
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono 004_RankSystem/bin/Debug/RankSystem.exe ;;
  worker)
    eval "$(stubs/start-internet.sh)"
    export http_proxy no_proxy=127.0.0.1,localhost
    MONO_IOMAP=all exec mono 004_RankSystem/bin/Debug/CMSX/RangkingCMS.exe ${2:+"$2"} ;;
esac
