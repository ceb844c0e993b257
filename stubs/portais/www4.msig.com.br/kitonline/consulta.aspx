<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Kit Online - Consulta</title></head>
<body>
<button id="btConsultar" onclick="document.getElementById('filtro').hidden = false">Consultar</button>
<div id="filtro" hidden>
  <select id="ddlSelCampo"><option>Nome do Segurado</option><option>Número de Cotação</option></select>
  <input id="txtValorPesquisado"> <button id="btPesquisar" onclick="pesquisar()">Pesquisar</button>
</div>
<div id="resultado"></div>
<script>
function pesquisar() {
  var resultado = document.getElementById('resultado'), numero = document.getElementById('txtValorPesquisado').value;
  if (document.getElementById('ddlSelCampo').value != 'Número de Cotação') {
    resultado.textContent = 'Nenhum contrato encontrado';
    return;
  }
  resultado.innerHTML = 'Cotação ' + numero + ' <button id="btSelContrato">Selecionar</button>';
  document.getElementById('btSelContrato').onclick = function () {
    location.href = 'cotacao.aspx?produto=' + new URLSearchParams(location.search).get('produto') + '&numero=' + numero;
  };
}
</script>
</body></html>
