// Tree.js: a tree is drawn from nested arrays [status (0 leaf, 1 closed, 2 open), encoded key, label,
// icon, children]; a node's path is its encoded keys joined by '.'. Expand and collapse ask the tree
// servlet in a hidden frame, whose answer calls JdgTree_refreshNode; a selection goes to the hidden
// input <tree>&Selection and is posted when the tree has a selection callback.
var JdgTrees = {};
function JdgTree_makeTree(data, name, displayRoot, multiSel, hasMenu, selCB, keyPathMode, formName) {
  JdgTrees[name] = { data: data, root: displayRoot, multi: multiSel, menu: hasMenu, selCB: selCB, form: formName };
  JdgTree_draw(name);
}
function JdgTree_find(node, path, keys) {
  if (!node || node[1] != keys[0]) return null;
  if (keys.length == 1) return node;
  for (var i = 0; node[4] && i < node[4].length; i++) {
    var n = JdgTree_find(node[4][i], path, keys.slice(1));
    if (n) return n;
  }
  return null;
}
function JdgTree_refreshNode(path, data, name, hasMenu, selCB) {
  var t = JdgTrees[name];
  if (!t) return;
  var keys = path.split('.');
  if (keys.length == 1) t.data = data;
  else {
    var parent = JdgTree_find(t.data, path, keys.slice(0, keys.length - 1));
    for (var i = 0; parent && parent[4] && i < parent[4].length; i++)
      if (parent[4][i][1] == keys[keys.length - 1]) parent[4][i] = data;
  }
  JdgTree_draw(name);
}
function JdgTree_setSelection(formName, name, sel) {
  Jdg_input(Jdg_form(formName), name + '&Selection').value = sel;
  if (JdgTrees[name]) JdgTree_draw(name);
}
function JdgTree_draw(name) {
  var t = JdgTrees[name], table = document.getElementById(name);
  if (!t || !table) return;
  while (table.rows.length) table.deleteRow(0);
  var sel = ',' + Jdg_input(Jdg_form(t.form), name + '&Selection').value + ',';
  function add(node, path, depth) {
    if (!node) return;
    path = path ? path + '.' + node[1] : node[1];
    if (depth >= 0) {
      var cell = table.insertRow(-1).insertCell(0), p = path;
      cell.style.paddingLeft = (depth * 16) + 'px';
      cell.style.whiteSpace = 'nowrap';
      var sign = document.createElement('span');
      sign.style.cursor = 'pointer'; sign.style.display = 'inline-block'; sign.style.width = '12px';
      sign.appendChild(document.createTextNode(node[0] == 0 ? '' : node[0] == 1 ? '+' : '-'));
      if (node[0]) sign.onclick = function () { JdgTree_toggle(name, p, node[0] == 1 ? 'Expand' : 'Collapse'); };
      cell.appendChild(sign);
      if (node[3]) { var img = document.createElement('img'); img.src = treeIconRoot + node[3]; img.align = 'absmiddle'; cell.appendChild(img); }
      var label = document.createElement('span');
      label.appendChild(document.createTextNode(node[2]));
      label.style.cursor = 'pointer';
      if (sel.indexOf(',' + path + ',') >= 0) label.style.backgroundColor = treeSelectedBackground;
      label.onclick = function () { JdgTree_select(name, p); };
      if (t.menu) label.oncontextmenu = function (e) { return Jdg_contextMenu(e, t.form, name, p); };
      cell.appendChild(label);
    }
    if (node[0] == 2 && node[4])
      for (var i = 0; i < node[4].length; i++) add(node[4][i], path, depth + 1);
  }
  add(t.data, '', t.root ? 0 : -1);
}
function JdgTree_select(name, path) {
  var t = JdgTrees[name];
  JdgTree_setSelection(t.form, name, path);
  if (t.selCB) sendData(t.form);
}
function JdgTree_toggle(name, path, action) {
  var t = JdgTrees[name], form = Jdg_form(t.form);
  getHiddenIframe(window, 'Tree').location.replace(treeServletURI + '?JdgFrame=' + encodeURIComponent(form.elements['JdgFrame'].value)
    + '&JdgForm=' + t.form + '&Root=' + encodeURIComponent(name) + '&Action=' + action + '&Node=' + encodeURIComponent(path)
    + '&Selection=' + encodeURIComponent(form.elements[name + '&Selection'].value));
}
