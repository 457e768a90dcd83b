global using QuareTix.Common;
