// Shared helpers of the pages: Jalbeno.Tools.
var Jalbeno = Jalbeno || {};
Jalbeno.Tools = Jalbeno.Tools || {};

// Turns a relative link into an absolute one on the current page's address, so that a VPN
// portal that rewrites the page's links also reaches the pages opened by script.
Jalbeno.Tools.getCiscoVpnCompatibleUrl = function (url) {
	var anchor = document.createElement("a");
	anchor.href = url;
	return anchor.href;
};

// Posts the data as JSON; returns the jQuery request.
Jalbeno.Tools.postJson = function (url, data) {
	return $.ajax({
		url: url,
		type: "POST",
		contentType: "application/json",
		data: JSON.stringify(data)
	});
};
