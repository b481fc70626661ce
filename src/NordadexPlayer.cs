// AsmodeePlayer under its other name in the code (Region.cs, ResultScreen.cs, AiBoardData.cs): one type.
global using NordadexPlayer = AsmodeePlayer;
