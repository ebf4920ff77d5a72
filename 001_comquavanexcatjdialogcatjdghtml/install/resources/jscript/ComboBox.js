// ComboBox.js: the combo functions are in CATJDialog.js, which every page loads (refillable and multi-value combos use them too).
