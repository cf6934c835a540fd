/*
 * Checks that a decision tree runs leaf actions and branches on its decision callback, and that
 * the weapon menu entry creates and selects a weapon asset.
 */
using UnityEditor;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class RuleTests {

	[Fact]
	public void DecisionTreeLeafRunsItsActionAndNodesBranchOnTheDecision () {
		string ran = "";
		DecisionTree left = new DecisionTree ();
		left.setAction (() => ran += "left ");
		// A second action on the same leaf should run too, not replace the first.
		left.setAction (() => ran += "again ");
		DecisionTree right = new DecisionTree ();
		right.setAction (() => ran += "right ");
		bool decision = true;
		DecisionTree node = new DecisionTree ();
		node.setDecision (() => decision);
		node.setLeft (left);
		node.setRight (right);

		node.search ();
		decision = false;
		// With the decision now false, search takes the right branch; true took the left.
		node.search ();
		right.search ();

		// Both left actions run in order, then right via the node, then right searched directly.
		Assert.Equal ("left again right right ", ran);
	}

	[Fact]
	public void EditorMenuEntrySelectsANewWeaponAsset () {
		CreateWeapon.MakeWeapon ();

		WeaponStats weapon = Assert.IsType<WeaponStats> (Selection.activeObject);
		Assert.Equal ("NewWeapon", weapon.name);
		// The new asset should sit at the project root under its default name.
		Assert.Equal ("Assets/NewWeapon.asset", AssetDatabase.GetAssetPath (weapon));
	}
}
