using System;

public class State
{
	public Action StateEnter; //called when we enter the state
	public Action StateExit; //called when we exit the state
	public Action StateUpdate; //called in the "Update()" method

	/// <summary>
	/// Only subclasses can construct a state. The passed action runs before the virtual method,
	/// because multicast delegates fire in the order they were added. A null action adds nothing.
	/// </summary>
	protected State(Action enter = null, Action update = null, Action exit = null) //The constructor
	{
		StateEnter += enter; //This sets the Action delegate for onEntereing the state
		// this.Enter binds the subclass override, if there is one.
		StateEnter += this.Enter;
		StateUpdate += update; //This sets the Action delegate for the updateing of the state and this object. It gets called before the "Update()" method is called in our class.
		StateUpdate += this.Update;
		StateExit += exit; //This sets the Action delegate for onExiting the state, called when we exit this state
		StateExit += this.Exit;
	}

	protected virtual void Enter() //This is the method that is called when we enter a state
	{

	}
	protected virtual void Update() //This is our update loop for our state
	{

	}
	protected virtual void Exit() //This is what is called when we no longer are in the state
	{

	}
}
