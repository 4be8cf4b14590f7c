// Clipboard helpers: Jalbeno.Clipboard.
var Jalbeno = Jalbeno || {};
Jalbeno.Clipboard = Jalbeno.Clipboard || {};

// Copies the text through a hidden text area, which also works on pages served without https;
// returns whether the browser copied it.
Jalbeno.Clipboard.copyText = function (text) {
	var textArea = $("<textarea>").val(text).css({ position: "fixed", opacity: 0 }).appendTo("body");
	textArea[0].select();
	var copied = document.execCommand("copy");
	textArea.remove();
	return copied;
};
