#!/usr/bin/env bash
# Printer for print and preview under Mono: CUPS with the cups-pdf printer "PDF" as the default.
# A print lands as a PDF file in ~/PDF (root's jobs) or /var/spool/cups-pdf/ANONYMOUS.
set -euo pipefail
pkgs="cups printer-driver-cups-pdf libcups2 poppler-utils"
missing=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
lpstat -r | grep -q "is running" || cupsd
for i in $(seq 1 30); do lpstat -r | grep -q "is running" && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m "$(lpinfo -m | grep -i 'cups-pdf' | head -n 1 | cut -d' ' -f1)"
lpadmin -d PDF
