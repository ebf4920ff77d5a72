// ResizeImage.js: an image is shrunk to fit its maximum width and height, then shown.
function resizeImage(id, maxWidth, maxHeight) {
  var img = document.images[id] || document.getElementById(id);
  if (!img) return;
  var ratio = Math.min(1, maxWidth > 0 ? maxWidth / img.width : 1, maxHeight > 0 ? maxHeight / img.height : 1);
  img.width = Math.round(img.width * ratio);
  img.style.visibility = 'visible';
}
