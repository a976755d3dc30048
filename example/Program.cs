using System;
using Assets.Plugins;

DataPackage package = new DataPackage();
package.strName = args[0];
package.strMessage = args[1];
byte[] bytes = package.ToByte();
Console.WriteLine(BitConverter.ToString(bytes));
DataPackage read = new DataPackage(bytes);
Console.WriteLine(read.cmdCommand);
Console.WriteLine(read.strName);
Console.WriteLine(read.strMessage);
