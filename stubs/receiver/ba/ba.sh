#!/bin/sh
# Stand-in for Barry Allen's ba.sh COMMAND [ARGS] (the receiver's multiboot system). BA lives in ba/
# on the first USB disk: ba.sh, tools/, .baboot (the image booted next) and ba/NAME, one folder per
# image (with bootp.conf: an image in a partition). The image the receiver booted is what sbin/init
# noted in /tmp/ba.booted; "Flash" is the receiver's own flash. Commands are logged to /tmp/ba.log.
V=3.0.17
S=$(cd "$(dirname "$0")" && pwd)
D=$(awk '/^\/dev\/sd/ { print $2; exit }' /proc/mounts)
B=$S
case "$1" in install|update) B=$D/ba ;; esac
echo "$*" >>/tmp/ba.log
cd "$B" 2>/dev/null
# at NAME: f the folder of the image, w what of it is the image (of the flash: its partitions)
at() { if [ "$1" = Flash ]; then f=/ w="app config data"; else f=$B/ba/$1 w=.; fi; }
case "$1" in
install)
    if [ "$2" = ext2 ]; then
        printf "Install on %s, images in ext2 partitions (y/n)? " "$D"; read a
        printf "An earlier BA there is replaced. Continue (y/n)? "; read b
        [ "$a$b" = yy ] || { echo "Installation aborted"; exit 1; }
    fi
    [ -n "$D" ] || { echo "no USB disk mounted"; exit 1; }
    mkdir -p "$B/ba" && cp -af "$S/ba.sh" "$S/tools" "$B/" && : >"$B/.baboot" && echo "Installation finished" ;;
info)
    echo "UFS-910 Barry Allen Version $V"
    echo "You are booted from: $(cat /tmp/ba.booted 2>/dev/null || echo Flash)"
    set -- $(df -Pk . | tail -n 1)
    echo "$5 used, Total: $2 Used: $3 Free: $4"
    printf 'List of Installed Images\n\n  ID    Image Name\n-----------------\n'
    i=0; j=50
    for d in ba/*; do
        [ -d "$d" ] || continue
        if [ -f "$d/bootp.conf" ]; then i=$((i + 1)); n=$i; else n=$j; j=$((j + 1)); fi
        printf '%7d %s\n' $n "${d#ba/}"
    done
    echo ----------------- ;;
boot) { [ "$2" = Flash ] || [ -d "ba/$2" ]; } && echo "$2" >.baboot && echo "Barry Allen boots $2" ;;
copy) n=$2; [ "$n" = booted ] && n=$(cat /tmp/ba.booted); at "$n"
    mkdir "ba/$3" && (cd "$f" && cp -a $w "$B/ba/$3/") && echo Finished ;;
backup) at "$2"; mkdir -p ../UFS_Images && tar czf ../UFS_Images/backup.tar.gz -C "$f" $w && echo "Backup finished" ;;
deinstall) cd / && rm -rf "$B" && echo "deinstall ended" ;;
patch) # marks the primary boot environment for BA
    echo "/dev/mtd7 0x00000000 0x00010000 0x20000" >/tmp/fw_env.config
    tools/fw_setenv baflag 1; [ "$(tools/fw_printenv baflag)" = baflag=1 ] && echo "patch ended" ;;
extract) mkdir -p "ba/$2" && tar xzf "../UFS_Images/$2.tar.gz" -C "ba/$2" ;;
imgextract) mkdir -p "ba/$3" && mv "../UFS_Images/$2"/* "ba/$3/" ;;
update) [ -f "$B/ba.sh" ] && cp -af "$S/ba.sh" "$S/tools" "$B/" && echo "Update finished" ;;
*) echo "usage: ba.sh install [ext2 part]|info|boot|copy|backup|deinstall|patch|extract|imgextract|update"; exit 1 ;;
esac
