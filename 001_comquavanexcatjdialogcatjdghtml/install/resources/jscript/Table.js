// Table.js: a row click selects its key (hidden input <table>&Selection, posted when the table has a
// selection callback); a cell of a cell-selection table selects <column>-<key>.
var JdgTables = {};
function initTable(formName, name, selectionMode, multiple, clientSelection, contentMenu, menu) {
  JdgTables[name] = { form: formName, mode: selectionMode, multi: multiple, post: clientSelection };
  var sel = ',' + Jdg_input(Jdg_form(formName), name + '&Selection').value + ',';
  var table = document.getElementById(name);
  for (var i = 0; table && i < table.rows.length; i++)
    if (table.rows[i].id && sel.indexOf(',' + table.rows[i].id + ',') >= 0) _tMark(table.rows[i], true);
}
function _tTable(element) {
  for (var e = element; e; e = e.parentNode)
    if (e.tagName == 'TABLE' && JdgTables[e.id]) return e;
  return null;
}
function _tMark(element, on) {
  var cells = element.tagName == 'TR' ? element.cells : [element];
  for (var i = 0; i < cells.length; i++) cells[i].style.backgroundColor = on ? treeSelectedBackground : '';
  element.JdgSelected = on;
}
function _tC(event, type) {
  var cell = event.target || event.srcElement;
  while (cell && cell.tagName != 'TD') cell = cell.parentNode;
  var table = _tTable(cell);
  if (!table) return;
  var t = JdgTables[table.id], row = cell.parentNode, input = Jdg_input(Jdg_form(t.form), table.id + '&Selection');
  if (t.mode == 3) {
    for (var i = 0; i < table.rows.length; i++) for (var j = 0; j < table.rows[i].cells.length; j++) _tMark(table.rows[i].cells[j], false);
    _tMark(cell, true);
    input.value = cell.cellIndex + '-' + row.id;
  } else if (t.mode == 1 || t.mode == 2) {
    if (!(t.multi && (event.ctrlKey || event.shiftKey)))
      for (var i = 0; i < table.rows.length; i++) if (table.rows[i].JdgSelected) _tMark(table.rows[i], false);
    _tMark(row, !row.JdgSelected);
    var keys = [];
    for (var i = 0; i < table.rows.length; i++) if (table.rows[i].JdgSelected) keys.push(table.rows[i].id);
    input.value = keys.join(',');
  } else return;
  if (t.post) sendData(t.form);
}
function _tDC(cell) { }
function _tLH(row) { if (!row.JdgSelected) for (var i = 0; i < row.cells.length; i++) row.cells[i].style.textDecoration = 'underline'; }
function _tLU(row) { for (var i = 0; i < row.cells.length; i++) row.cells[i].style.textDecoration = ''; }
function _tH(cell) { cell.style.textDecoration = 'underline'; }
function _tU(cell) { cell.style.textDecoration = ''; }
function checkNumber(event, formName, name, action) {
  if (event.keyCode == 13) { submitHidden(name, action, formName); return false; }
  return true;
}
function _tM(event) {
  var cell = event.target || event.srcElement;
  while (cell && cell.tagName != 'TD') cell = cell.parentNode;
  var table = _tTable(cell);
  return table ? Jdg_contextMenu(event, JdgTables[table.id].form, table.id, cell.cellIndex + '-' + cell.parentNode.id) : true;
}
// The roll (drag the line slider) is left to the page buttons in this plain form.
function startRoll() { return false; }
function startRollMoz(event) { return false; }
function endRoll() { }
function updateRollPos() { }
