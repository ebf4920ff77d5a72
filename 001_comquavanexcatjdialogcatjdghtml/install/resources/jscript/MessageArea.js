// MessageArea.js: the message area shows the last message with its severity icon (ICON@, TEXT@).
function JdgMsgArea_displayMessage(name, formName, icon, text, rank, details, fromRefresh) {
  var img = document.getElementById('ICON@' + name), label = document.getElementById('TEXT@' + name);
  if (img) img.src = icon;
  if (label) label.innerHTML = '';
  if (label) label.appendChild(document.createTextNode(text));
}
function JdgMsgArea_removeMessage(name, icon) { JdgMsgArea_displayMessage(name, null, icon, ''); }
