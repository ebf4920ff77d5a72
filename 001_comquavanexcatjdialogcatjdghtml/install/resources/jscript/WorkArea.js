// WorkArea.js: the work area's frameset (WorkAreaFS of the top window) gives its whole height to the
// command area (maximized) or shares it with the stack area (restored).
function wa_frameset() { return top.document.getElementById('WorkAreaFS'); }
function wa_isMaximized() { var fs = wa_frameset(); return !fs || fs.rows.split(',')[1] == '0'; }
function wa_setVisibility(formName, name, visible) {
  var fs = wa_frameset();
  if (fs) fs.rows = visible ? '50%,50%' : '100%,0';
  wa_updateIcon(formName, name);
}
function wa_maximizeOrRestore(formName, name, event) { wa_setVisibility(formName, name, wa_isMaximized()); }
function wa_updateIcon(formName, name) {
  var img = document.images['MAXMIN@' + name];
  if (img) img.title = wa_isMaximized() ? 'Restore' : 'Maximize';
}
