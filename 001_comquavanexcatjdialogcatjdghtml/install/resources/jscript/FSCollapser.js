// FSCollapser.js: the starter column of the portal (frameset FSCOLLAPSE of the top window) folds
// to nothing and opens again at the width it had.
function JdgCollapse_set(collapse) {
  var fs = top.document.getElementById('FSCOLLAPSE');
  if (!fs) return;
  var cols = fs.cols.split(',');
  if (collapse) { top.JdgCollapse_width = cols[0]; cols[0] = '0'; }
  else cols[0] = top.JdgCollapse_width || '200';
  fs.cols = cols.join(',');
}
function JdgCollapse_collapse(event) { JdgCollapse_set(true); }
function JdgCollapse_expand(event) { JdgCollapse_set(false); }
