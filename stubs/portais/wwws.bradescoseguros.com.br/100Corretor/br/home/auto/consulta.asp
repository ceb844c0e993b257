<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Consultar cotações</title></head>
<body>
<select id="sucursalCorretor">
  <option>Selecione</option><option>123456/001 - São Paulo</option><option>123456/002 - Campinas</option><option>654321/002 - Santos</option>
</select>
<select id="filtroDePesquisa"><option>CPF/CNPJ</option><option>Número Cotação</option></select>
<input id="input-filtro-searchfield-num-cot"> <button id="btn-filtro-submit" onclick="pesquisar()">Pesquisar</button>
<h1 id="resultado"></h1>
<script>
function pesquisar() {
  var sucursal = document.getElementById('sucursalCorretor'), numero = document.getElementById('input-filtro-searchfield-num-cot').value;
  top.document.title = document.getElementById('resultado').textContent = document.getElementById('filtroDePesquisa').value != 'Número Cotação'
    ? 'Nenhuma cotação encontrada' : 'Bradesco Auto - Cotação ' + numero + ' - Sucursal ' + sucursal.value;
}
</script>
</body></html>
