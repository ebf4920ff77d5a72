// ResizeImage.js: its functions are in CATJDialog.js and ComboBox.js in this plain form.
