<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Residencial sob medida</title></head>
<body>
<a id="nav-link-dd-C" href="#" onclick="mostrar('menuC')">Consultas</a>
<div id="menuC" hidden><a href="#" onclick="mostrar('formConsulta')">Consultar cálculo</a></div>
<div id="formConsulta" hidden>
  <input id="formConsulta:cdCalculo">
  <select id="formConsulta:cdSucursal"><option>Selecione</option><option>001 - São Paulo</option><option>002 - Campinas</option><option>003 - Santos</option></select>
  <button id="formConsulta:btnConsultar" onclick="consultar()">Consultar</button>
</div>
<h1 id="resultado"></h1>
<script>
function mostrar(id) { document.getElementById(id).hidden = false; }
function consultar() {
  top.document.title = document.getElementById('resultado').textContent = 'Bradesco Residencial - Cálculo ' +
    document.getElementById('formConsulta:cdCalculo').value + ' - Sucursal ' + document.getElementById('formConsulta:cdSucursal').value;
}
</script>
</body></html>
