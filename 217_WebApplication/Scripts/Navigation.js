// JalvoVan_Navigation: finds a frame of the page by name, from the top window down through the frames.
function __JalvoVan_Navigation_getFrame(name, win)
{
	win = win || window.top;
	for (var i = 0; i < win.frames.length; i++)
	{
		if (win.frames[i].name == name) return win.frames[i];
		var found = __JalvoVan_Navigation_getFrame(name, win.frames[i]);
		if (found) return found;
	}
	return null;
}

function JalvoVan_Navigation()
{
	this.getFrame = function (name) { return __JalvoVan_Navigation_getFrame(name); };
}
