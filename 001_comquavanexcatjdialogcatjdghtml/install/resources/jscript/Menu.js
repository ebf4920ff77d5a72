// Menu.js: menus are arrays of [kind (0 separator, 1 item, 2 submenu, 3 disabled), label, icon,
// command id, submenu or script]. A context menu asks the menu servlet in a hidden frame, which
// answers raisePopUp; a chosen item asks it again with Command=<id>, whose answer refreshes the
// frames. A toolbar's popup carries each item's script.
function Jdg_menuRequest(formName, widget, itemID, extra) {
  var form = Jdg_form(formName);
  getHiddenIframe(window, 'Menu').location.replace(ctxMenuServletURI + '?JdgFrame=' + encodeURIComponent(form.elements['JdgFrame'].value)
    + '&JdgForm=' + formName + '&Widget=' + encodeURIComponent(widget) + '&ItemID=' + encodeURIComponent(itemID) + extra);
}
function Jdg_contextMenu(event, formName, widget, itemID) {
  Jdg_menuRequest(formName, widget, itemID, '&x=' + event.clientX + '&y=' + event.clientY);
  return false;
}
function hidePopUp() { var m = document.getElementById('JdgPopUp'); if (m) m.parentNode.removeChild(m); }
function Jdg_popup(menu, x, y, choose) {
  hidePopUp();
  var div = document.createElement('div');
  div.id = 'JdgPopUp';
  div.style.cssText = 'position:absolute;left:' + x + 'px;top:' + y + 'px;border:1px solid #808080;background:#f0f0f0;padding:2px;z-index:100';
  (function add(items, parent) {
    for (var i = 0; i < items.length; i++) {
      var it = items[i], row = document.createElement('div');
      if (it == 0) { row.style.borderTop = '1px solid #808080'; parent.appendChild(row); continue; }
      row.appendChild(document.createTextNode(it[1]));
      row.style.padding = '1px 8px';
      if (it[0] == 3) row.style.color = '#808080';
      else if (it[0] == 2) { var sub = document.createElement('div'); sub.style.paddingLeft = '12px'; add(it[4], sub); row.appendChild(sub); }
      else { row.style.cursor = 'pointer'; row.onclick = (function (item) { return function (e) { e.stopPropagation(); hidePopUp(); choose(item); }; })(it); }
      parent.appendChild(row);
    }
  })(menu, div);
  document.body.appendChild(div);
  setTimeout(function () { document.addEventListener('click', hidePopUp, { once: true }); }, 0);
}
function raisePopUp(widget, formName, itemID, menu, win, x, y) {
  Jdg_popup(menu, x, y, function (item) { Jdg_menuRequest(formName, widget, itemID, '&Command=' + encodeURIComponent(item[3])); });
}
function JdgToolbar_raisePopup(event, menu) {
  Jdg_popup(menu, event.clientX, event.clientY, function (item) { if (typeof item[4] == 'string') eval(item[4].replace(/&quot;/g, '"')); });
}
