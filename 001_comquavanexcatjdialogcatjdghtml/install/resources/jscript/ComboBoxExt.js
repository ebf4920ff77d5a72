// ComboBoxExt.js: the arrow of a refillable combo asks the combo servlet for the items that match the
// typed text (<root><item>..</item></root>) and lists them under the field as a plain combo does.
function initComboExt(formName, name, editable, translated, items, selection, mouseSelection) {
  initCombo(formName, name, editable, translated, items, selection);
}
function hideComboExt(name) { if (name) hideCombo(name); }
function touchComboExt(event, formName, name) {
  if (!name) return;
  var field = Jdg_form(formName).elements[name], req = new XMLHttpRequest();
  req.open('GET', comboServletURI + '?WidgetPath=' + encodeURIComponent(name) + '&text=' + encodeURIComponent(field.value), false);
  req.send(null);
  var items = [], nodes = req.responseXML ? req.responseXML.getElementsByTagName('item') : [];
  for (var i = 0; i < nodes.length; i++) items.push(nodes[i].textContent);
  window['JdgComboItems_' + name] = items;
  var list = document.getElementById('LIST@' + name);
  if (list) list.parentNode.removeChild(list);
  touchCombo(event, formName, name);
}
