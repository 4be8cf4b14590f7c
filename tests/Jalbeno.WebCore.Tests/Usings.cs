global using Xunit;
global using static Jalbeno.WebCore.Tests.WebApp;
