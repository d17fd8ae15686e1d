#!/bin/sh
# Stand-in for Barry Allen's boot menu installer, run in the unpacked baboot folder: puts the boot
# menu (this folder) as baboot beside the installed ba.sh on the first USB disk.
B=$(awk '/^\/dev\/sd/ { print $2 "/ba"; exit }' /proc/mounts)
[ -f "$B/ba.sh" ] && mkdir -p "$B/baboot" && cp -a "$(dirname "$0")/." "$B/baboot/" && echo "Bootmenu install endet"
