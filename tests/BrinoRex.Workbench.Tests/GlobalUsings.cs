/* Usings shared by every test file. */
global using Xunit;
global using Bunit;
