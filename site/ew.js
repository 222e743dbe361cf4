// Scripts that the pages' own markup calls
var ewLanguage = { Phrase: function (id) { return (window.ewPhrases && ewPhrases[id]) || id; } };

function ew_GetForm(id) { return document.getElementById(id); }
function ew_ClickDelete(el) { }
function ew_ClickMultiCheckbox(el) { }
function ew_ConfirmDelete(msg, el) { return confirm(msg); }

// Page object of a list: select or clear all row keys, validate before submit
function ew_Page(name) { this.Name = name; }
ew_Page.prototype.SelectAllKey = function (cb) {
	var els = cb.form ? cb.form.elements : document.getElementsByName("key_m");
	for (var i = 0; i < els.length; i++)
		if (els[i].name == "key_m") els[i].checked = cb.checked;
};
ew_Page.prototype.ValidateForm = function (f) { return true; };

// Preview of a row's details, loaded from the preview page beside the link
function ew_AjaxShowDetails(el, url) {
	var div = document.getElementById("ewDetailsDiv");
	if (!div) {
		div = document.createElement("div");
		div.id = "ewDetailsDiv";
		div.className = "ewDetails";
		document.body.appendChild(div);
	}
	var r = el.getBoundingClientRect();
	div.style.left = (r.right + window.scrollX + 5) + "px";
	div.style.top = (r.top + window.scrollY) + "px";
	var xhr = new XMLHttpRequest();
	xhr.onload = function () { div.innerHTML = xhr.responseText; div.style.display = "block"; };
	xhr.open("GET", url);
	xhr.send();
}
function ew_AjaxHideDetails(el) {
	var div = document.getElementById("ewDetailsDiv");
	if (div) div.style.display = "none";
}

// Choosing a file for an upload field ticks its Replace choice (the third of Keep, Remove, Replace)
function ew_SelectReplace(file) {
	var choice = file.form.elements["a" + file.name];
	if (choice && choice.length) choice[2].checked = true;
}
