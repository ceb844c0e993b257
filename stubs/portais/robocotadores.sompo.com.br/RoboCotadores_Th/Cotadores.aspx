<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>SOMPO - Cotadores</title></head>
<body>
<div id="RoboCotadores_Th_wt2_block_SompoWeb_Theme_wt12_block_OutSystemsUIWeb_wt13_block_wtContent_wtContent_wtMainContent_wtListRecordsCotadores_ctl00_wt1"
  onclick="window.open('/Auto/index.html')"><div class="Itens">Auto</div></div>
<div id="RoboCotadores_Th_wt2_block_SompoWeb_Theme_wt12_block_OutSystemsUIWeb_wt13_block_wtContent_wtContent_wtMainContent_wtListRecordsCotadores_ctl08_wt1"
  onclick="window.open('/Residencial/index.html')"><div class="Itens">Residencial</div></div>
</body></html>
