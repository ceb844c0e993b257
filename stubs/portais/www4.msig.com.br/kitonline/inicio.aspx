<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Kit Online</title></head>
<body>
<span id="ctl00_ctl00_Image1" onclick="abrir(this)">MENU</span>
<ul id="ctl00_ctl00_menuProdutos" hidden>
  <li><a href="#" onclick="abrir(this)"><span>Auto</span></a><ul hidden><li><a href="consulta.aspx?produto=Auto"><span>Consulta Cotação</span></a></li></ul></li>
  <li><a href="#" onclick="abrir(this)"><span>Residencial</span></a><ul hidden><li><a href="consulta.aspx?produto=Residencial"><span>Consulta Cotação</span></a></li></ul></li>
</ul>
<script>function abrir(item) { item.nextElementSibling.hidden = false; }</script>
</body></html>
