// Shared user interface helpers: Jalbeno.UI.
var Jalbeno = Jalbeno || {};
Jalbeno.UI = Jalbeno.UI || {};

// Shows the message of a failed request: the API's message, the answer text or the status.
Jalbeno.UI.notifyRequestError = function (xhr) {
	var message = (xhr.responseJSON && xhr.responseJSON.Message) || xhr.responseText || xhr.statusText;
	DevExpress.ui.notify(message, "error", 5000);
};
