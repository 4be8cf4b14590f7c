// Shared URL helpers: Jalbeno.Url.
var Jalbeno = Jalbeno || {};
Jalbeno.Url = Jalbeno.Url || {};

// Appends name=value to the URL's query.
Jalbeno.Url.addQueryParameter = function (url, name, value) {
	return url + (url.indexOf("?") < 0 ? "?" : "&") + encodeURIComponent(name) + "=" + encodeURIComponent(value);
};
