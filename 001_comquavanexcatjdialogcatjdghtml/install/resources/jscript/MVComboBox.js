// MVComboBox.js: a multi-value combo lists its values as a plain combo does.
function initMVCombo(formName, name, editable, translated, items) { initCombo(formName, name, editable, false, items, -1); }
function touchMVCombo(event, formName, name) { touchCombo(event, formName, name); }
