using UnityEngine;
using Xunit;

public class UtilTests
{
	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	[Fact]
	public void FindChildObjectFindsADeepInactiveChild()
	{
		GameObject root = new GameObject("UI Root");
		Child(root, "Panel_Title");
		GameObject deep = Child(Child(Child(root, "Panel_Menu"), "GroupButton"), "Button_League");
		deep.transform.parent.gameObject.SetActive(false);

		Assert.Same(deep, Util.FindChildObject(root, "Button_League"));
		Assert.Same(deep, root.FindChildObject("Button_League"));
		Assert.Null(Util.FindChildObject(root, "Button_Missing"));
		Assert.Null(Util.FindChildObject(deep, "UI Root"));
	}

	[Fact]
	public void FindChildObjectSearchesDepthFirst()
	{
		GameObject root = new GameObject("root");
		GameObject first = Child(Child(root, "a"), "Label");
		Child(root, "Label");

		Assert.Same(first, Util.FindChildObject(root, "Label"));
	}
}
