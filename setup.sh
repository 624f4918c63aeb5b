#!/usr/bin/env bash
# Sets up this machine to build, run and test ZenmeZa (run as root; safe to run again).
# The receipt printer is a device this machine lacks. Its stand-in is CUPS with the CUPS-PDF
# printer as the default destination: Order.Print -> PrintLib -> System.Drawing.Printing under
# Mono -> CUPS -> each printed page as a PDF in $HOME/PDF, readable with pdftotext.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update
apt-get install -y mono-devel libgdiplus cups printer-driver-cups-pdf fonts-wqy-zenhei poppler-utils
if lpstat -r 2>&1 | grep -q "not running"; then
    cupsd
    for i in $(seq 30); do lpstat -r 2>&1 | grep -q "not running" || break; sleep 1; done
fi
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
