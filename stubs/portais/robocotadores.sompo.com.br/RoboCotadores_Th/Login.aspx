<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>SOMPO - Robô Cotadores</title></head>
<body>
<form action="Cotadores.aspx" method="post" onsubmit="return this.login.value != '' && this.senha.value != ''">
  <input id="inputLogin" name="login" placeholder="Login"> <input id="inputPassword" name="senha" type="password" placeholder="Senha">
  <button id="wt33_SompoWeb_Theme_wt12_block_OutSystemsUIWeb_wt13_block_wtContent_wtContent_wtMainContent_OutSystemsUIWeb_wt32_block_wtColumn2_OutSystemsUIWeb_wt17_block_wtContent_wtAcessarButton">Acessar</button>
</form>
<div>Usamos cookies. <button id="onetrust-accept-btn-handler" onclick="this.parentNode.hidden = true">Estou de acordo</button></div>
</body></html>
