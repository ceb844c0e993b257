<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Kit Online - Login</title></head>
<body>
<form action="inicio.aspx" method="post" onsubmit="return this.usuario.value != '' && this.senha.value != ''">
  <table>
    <tr><td class="td-50">Usuário</td><td class="td-50"><input id="txtUsuario" name="usuario"></td></tr>
    <tr><td class="td-50">Senha</td><td class="td-50"><input id="txtSenha" name="senha" type="password"></td></tr>
  </table>
  <button id="btLogin">Entrar</button>
</form>
</body></html>
