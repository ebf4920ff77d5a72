// Client side of 142's ObjectGrid: the grid object its GetObjectGrid_<grid id>() accessor keeps, and the click on an
// object's link, which hands the grid and the item id ("classId|objectId[^linkClassId|linkObjectId]") to the page's
// ClientSideOnClick function.
function ObjectGrid()
{
	this.ID = null;
}

function ObjectGridGlobal_ObjectClicked(gridId, itemId, clientSideOnClick)
{
	var handler = window[clientSideOnClick];
	if (typeof handler == "function")
		return handler(window["GetObjectGrid_" + gridId](), itemId);
}
