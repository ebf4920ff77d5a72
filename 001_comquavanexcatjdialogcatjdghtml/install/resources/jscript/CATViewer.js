// CATViewer.js: the 3D viewer (CATViewer_html) opens the viewer servlet's page in a frame inside the
// widget's table, whose id is the frame's name; its other functions are in CATJDialog.js and ComboBox.js.
function VIEWER_createIframe(name, uri) {
  var table = document.getElementById(name), frame = document.createElement('iframe');
  frame.name = name; frame.src = uri; frame.width = '100%'; frame.height = '100%'; frame.frameBorder = 0;
  table.style.width = table.style.height = '100%';
  table.insertRow(-1).insertCell(-1).appendChild(frame);
}
