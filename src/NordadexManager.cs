// The code names AsmodeeManager also NordadexManager: one manager.
global using NordadexManager = AsmodeeManager;
