// Scroller.js: the arrows of a tab row scroll it by a tab's width.
function previousTab(event, id) { var d = document.getElementById(id); if (d) d.scrollLeft -= 100; }
function nextTab(event, id) { var d = document.getElementById(id); if (d) d.scrollLeft += 100; }
