#!/bin/sh
# Stand-in for the receiver: the start script of its software (no pvrmain in standby).
/app/bin/lircd &
[ -f /etc/standby ] || /app/bin/pvrmain &
/usr/bin/enigma2 &
