/*
 * Contract for types that expose one parameterless Update method returning nothing.
 */
namespace App.Framework
{
	internal interface IRefreshable
	{
		void Update();
	}
}
