#!/bin/sh
# Stand-in printer for running AViD here: starts CUPS when it isn't running and makes a cups-pdf
# queue (Debian's cups and printer-driver-cups-pdf) the default printer, so printing writes a PDF.
pgrep -x cupsd >/dev/null || cupsd
for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
