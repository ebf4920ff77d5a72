// CATJDialog page support: the form of a frame posts widget messages (hidden inputs named after
// the widgets) back to the html servlet.
function Jdg_form(formName) { return document.forms[formName] || document.forms[0]; }
function Jdg_input(form, name) {
  var input = form.elements[name];
  if (!input) { input = document.createElement('input'); input.type = 'hidden'; input.name = name; form.appendChild(input); }
  return input;
}
function setWaitingCursor(on) { document.body.style.cursor = on ? 'wait' : 'default'; }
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
