// Shared user interface helpers: Jalbeno.UI.
var Jalbeno = Jalbeno || {};
Jalbeno.UI = Jalbeno.UI || {};

// Shows the message of a failed request: the API's message, the answer text or the status.
Jalbeno.UI.notifyRequestError = function (xhr) {
	var message = (xhr.responseJSON && xhr.responseJSON.Message) || xhr.responseText || xhr.statusText;
	DevExpress.ui.notify(message, "error", 5000);
};

// Messages of Jalbeno.UI.notifyLocalizedError, in the page's language through DevExtreme's localization.
DevExpress.localization.loadMessages({
	de: {
		"orchestra-getScheduleParameters-startDateNotSpecified": "Bitte geben Sie ein Startdatum an.",
		"orchestra-getScheduleParameters-endDateNotSpecified": "Bitte geben Sie ein Enddatum an."
	},
	en: {
		"orchestra-getScheduleParameters-startDateNotSpecified": "Please enter a start date.",
		"orchestra-getScheduleParameters-endDateNotSpecified": "Please enter an end date."
	}
});

Jalbeno.UI.notifyLocalizedError = function (key) {
	DevExpress.ui.notify(DevExpress.localization.formatMessage(key), "error", 5000);
};
