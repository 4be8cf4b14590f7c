// Shared date helpers; the pages that load this file call none of their own yet.
var Jalbeno = Jalbeno || {};
