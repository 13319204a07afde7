// Starts the game at the main menu and plays the commands read from standard input.
Host.Start();
Host.Run(System.Console.In);
