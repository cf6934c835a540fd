using UnityEngine;

/// <summary>
/// Binary tree. A node with no children is a leaf and runs its action. Otherwise a true decision
/// goes left and a false one goes right.
/// </summary>
public class DecisionTree{
	//decision test
	public Decision decision;
	//action
	public Action action;
	private DecisionTree right;
	private DecisionTree left;

	public DecisionTree(){

		this.right = null;
		this.left = null;
		this.decision = null;
		this.action = null;

	}


	//check if we are at a leaf node
	public bool isLeaf(){

		return this.right == null && this.left == null; 
	}


	//set the decision test
	public void setDecision(Decision d){

		this.decision = d;
	}


	//add the action to run at a leaf
	public void setAction(Action a){

		// += combines delegates, so calling this twice makes the leaf run both actions.
		this.action += a;
	}


	//set left path in the tree
	public void setLeft(DecisionTree node){

		this.left = node;
	}

	//set the right path
	public void setRight(DecisionTree node){

		this.right = node;
	}


	public void search(){
		//leaf

		if (this.isLeaf ()) {
			// Every leaf must have an action set before search is called.
			this.action ();

		} else {



		if (this.decision ()) {

			//go left
			this.left.search ();

		} else if(!this.decision()){
			
			//go right
			this.right.search ();

		}
		}
	}


	public delegate void Action();
	public delegate bool Decision();
}
