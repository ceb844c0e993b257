<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Bradesco Seguros - Corretor</title></head>
<body>
<h2 class="headline">Acesse sua conta</h2>
<input id="CpfCnpjOuUsuario" placeholder="CPF, CNPJ ou usuário">
<button id="tag_Home_Login-proximo" onclick="document.getElementById('etapaSenha').hidden = !document.getElementById('CpfCnpjOuUsuario').value">Próximo</button>
<div id="etapaSenha" hidden>
  <div class="show-hide-pnegnovo"><label for="senha">Senha</label><input id="senha" type="password"><br><label onclick="mostrar()">Mostrar senha</label></div>
  <button id="tag_Home_Login-entrar" onclick="if (document.getElementById('senha').value) location.href = 'inicio.asp'">Entrar</button>
</div>
<script>
function mostrar() {
  var senha = document.getElementById('senha');
  senha.type = senha.type == 'password' ? 'text' : 'password';
}
</script>
</body></html>
