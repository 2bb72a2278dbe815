@echo off
rem copy gmap.base into the IIS web root as gmap.js
copy /Y "PaohogeHogepaO\gmap.base" "C:\inetpub\wwwroot\gmap.js"
