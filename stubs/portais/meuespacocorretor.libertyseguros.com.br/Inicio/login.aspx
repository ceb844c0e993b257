<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Liberty - Meu Espaço Corretor - Login</title></head>
<body>
<form method="post"><input name="usuario" placeholder="Usuário"> <input name="senha" type="password" placeholder="Senha"> <button>Entrar</button></form>
</body></html>
