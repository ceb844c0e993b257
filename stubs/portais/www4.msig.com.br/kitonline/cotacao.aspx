<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Kit Online</title></head>
<body>
<h1 id="titulo"></h1>
<script>
var parametros = new URLSearchParams(location.search);
document.title = document.getElementById('titulo').textContent = 'Mitsui ' + parametros.get('produto') + ' - Cotação ' + parametros.get('numero');
</script>
</body></html>
