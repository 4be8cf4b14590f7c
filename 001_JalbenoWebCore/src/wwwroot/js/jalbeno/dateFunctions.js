// Shared date helpers: Jalbeno.Date.
var Jalbeno = Jalbeno || {};
Jalbeno.Date = Jalbeno.Date || {};

// A number below 10 with a leading zero.
Jalbeno.Date.pad = function (number) {
	return (number < 10 ? "0" : "") + number;
};

// The local day of a date as yyyy-MM-dd; with withTime also its local time to the minute, as yyyy-MM-ddTHH:mm:00.
Jalbeno.Date.format = function (date, withTime) {
	var pad = Jalbeno.Date.pad;
	var text = date.getFullYear() + "-" + pad(date.getMonth() + 1) + "-" + pad(date.getDate());
	return withTime ? text + "T" + pad(date.getHours()) + ":" + pad(date.getMinutes()) + ":00" : text;
};
