<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Bradesco Seguros - Corretor</title></head>
<body>
<main>
  <div><a id="auto-consultarcotacoes" href="#" onclick="abrir(0, 'auto/consulta.asp')">Auto - Consultar cotações</a></div>
  <div>
    <a id="re" href="#" onclick="mostrar('menuRE')">RE</a>
    <div id="menuRE" hidden><a id="re-cotacoes" href="#" onclick="mostrar('cotacoesRE')">Cotações</a></div>
    <div id="cotacoesRE" hidden><a id="re-cotacoes-residencialsobmedida" href="#" onclick="abrir(1, 're/consulta.asp')">Residencial sob medida</a></div>
  </div>
  <div>Bem-vindo</div>
  <div><div><section><div><iframe width="700" height="250"></iframe></div></section></div></div>
  <div><div><section><div><iframe width="700" height="250"></iframe></div></section></div></div>
</main>
<script>
function mostrar(id) { document.getElementById(id).hidden = false; }
function abrir(indice, endereco) { document.querySelectorAll('iframe')[indice].src = endereco; }
</script>
</body></html>
