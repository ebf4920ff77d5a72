// Combo boxes: the arrow opens the list of the combo's items (a select under the field).
function touchCombo(event, formName, name) {
  if (!name) return;
  var form = document.forms[formName] || document.forms[0], field = form.elements[name];
  var list = document.getElementById('LIST@' + name);
  if (list) { list.style.display = list.style.display == 'none' ? '' : 'none'; return; }
  var items = window['JdgComboItems_' + name] || [];
  list = document.createElement('select'); list.id = 'LIST@' + name; list.size = Math.min(items.length, 8) || 1;
  for (var i = 0; i < items.length; i++) list.options[i] = new Option(items[i], items[i]);
  list.onchange = function () { field.value = list.value; list.style.display = 'none'; sendData(formName); };
  field.parentNode.appendChild(list);
}
function keyPressed(event) { }
function hideCombo(name) { var list = document.getElementById('LIST@' + name); if (list) list.style.display = 'none'; }
function initCombo(formName, name, editable, translated, items, selection, returnCall) {
  var shown = [];
  for (var i = 0; i < items.length; i += translated ? 2 : 1) shown.push(items[translated ? i + 1 : i]);
  window['JdgComboItems_' + name] = shown;
  if (selection >= 0) Jdg_form(formName).elements[name].value = shown[selection];
}
