// CATJDialog page support: the form of a frame posts widget messages (hidden inputs named after
// the widgets) back to the html servlet.
function Jdg_form(formName) { return document.forms[formName] || document.forms[0]; }
function Jdg_input(form, name) {
  var input = form.elements[name];
  if (!input) { input = document.createElement('input'); input.type = 'hidden'; input.name = name; form.appendChild(input); }
  return input;
}
function setWaitingCursor(on) { if (document.body) document.body.style.cursor = on ? 'wait' : 'default'; }
function sendData(formName) { setWaitingCursor(true); Jdg_form(formName).submit(); return false; }
function submitHidden(name, value, formName) { var f = Jdg_form(formName); Jdg_input(f, name).value = value; return sendData(formName); }
function updateCheck(box, name, formName) { Jdg_input(Jdg_form(formName), name).value = box.checked ? 'on' : 'off'; }
function tableAction(name, action, formName) { return submitHidden(name, action, formName); }
function activateButtonOnReturn(event, button, formName) {
  if (event.keyCode != 13 || !button) return true;
  submitHidden(button, 'Activate', formName);
  return false;
}
function Jdg_redirect(url, win) { (win || window).location.href = url; }
function reloadOnResize(formName, policy) { sendData(formName); }
function getHiddenIframe(win, name) {
  var f = win.document.getElementById('jdgframe_' + name);
  if (!f) { f = win.document.createElement('iframe'); f.id = 'jdgframe_' + name; f.style.display = 'none'; win.document.body.appendChild(f); }
  return f.contentWindow;
}
function initTooltip(element, text) { element.title = text; }
function stopTooltip(element) { }
// Resizable areas: a div registered by Jdg_initResizableDiv (or a scroller) fills the window's height
// below its top; Jdg_resizeDivs sizes them all again.
var Jdg_divs = [];
function Jdg_initResizableDiv(id) { var d = document.getElementById(id); if (d) Jdg_divs.push(d); }
function Jdg_initScroller(id) { var d = document.getElementById(id); if (d) { d.style.width = '100%'; d.style.overflowX = 'auto'; } }
function Jdg_resizeDivs() {
  for (var i = 0; i < Jdg_divs.length; i++) {
    var h = window.innerHeight - Jdg_divs[i].getBoundingClientRect().top - 4;
    if (h > 0) Jdg_divs[i].style.height = h + 'px';
  }
}
function updateTabArrows(id) { }
function Jdg_addEventHandler(target, name, handler) { target.addEventListener(name, handler, false); }
// Upload: the UPLOAD form is sent when the file's extension is one of those accepted (none: any).
function submitUpload(extensions, trace) {
  var form = document.forms['UPLOAD'], file = form.elements['file'].value.toLowerCase();
  for (var i = 0; extensions && i < extensions.length; i++)
    if (file.lastIndexOf('.' + extensions[i].toLowerCase()) == file.length - extensions[i].length - 1) extensions = null;
  if (extensions) { document.getElementById('ExtensionError').style.visibility = 'visible'; return false; }
  setWaitingCursor(true);
  form.submit();
  return false;
}
// A frame's refresh: the frame at path (top.a.b) loads url again; a whole window reloads.
function Jdg_frameAt(top, path) {
  var w = top, names = path.split('.');
  for (var i = 1; w && i < names.length; i++) w = w.frames[names[i]];
  return w;
}
function Jdg_refreshFrame(top, path, url, noHistory) { var w = Jdg_frameAt(top, path); if (w) w.location.replace(url); }
function Jdg_smartReload(top) { top.location.reload(); }
// Text and date fields: the value is set once the page is loaded; the format is the server's to check.
function fillFormattedField(formName, name, value, format) { Jdg_input(Jdg_form(formName), name).value = value; }
function postCheckFormat(event, field, format) { }
function fillDateField(formName, name, value) { if (value != null) Jdg_input(Jdg_form(formName), name).value = value; }
function postCheckDateFormat(event, field) { }
function editDate(event, formName, name) { Jdg_form(formName).elements[name].focus(); }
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
// The browser's tree zone (frameset BrowserFS of the top window) folds when its toolbar is not expanded.
function collapseTreeZone() { var fs = top.document.getElementsByName('BrowserFS')[0]; if (fs) fs.cols = '0,*'; }
