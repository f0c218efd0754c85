using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One node in a hand-linked menu graph navigated by direction strings.
/// </summary>
public class MenuNode : MonoBehaviour
{
    //This script tells the GameObject that holds it what the next menu node is depending on a directional input. (like when the user presses right a node will be there and it will tell this node where to go next. Make it point to itself if you dont want the menuController to move anywhere.)
    [SerializeField]
    private MenuNode up;
    [SerializeField]
    private MenuNode down;
    [SerializeField]
    private MenuNode left;
    [SerializeField]
    private MenuNode right;
    [SerializeField]
    private Selectable self;

    private void Awake()
    {
        self = this.gameObject.GetComponent<Selectable>();
    }

    /// <summary>
    /// Direction must be exactly up, down, left or right in lowercase; any other string returns
    /// this node and re-arrives at it.
    /// </summary>
    public MenuNode moveToNextNode(string direction) {
        //gets object that menu controller will move to.
        MenuNode nextNode = this;

        switch(direction) {
            case "up":
                nextNode = this.up;
                break;
            case "down":
                nextNode = this.down;
                break;
            case "left":
                nextNode = this.left;
                break;
            case "right":
                nextNode = this.right;
                break;
        }

        //make sure its not null if it is dont move.
        if(nextNode == null) {
            Debug.Log("next node is null: " + direction);   
            triggerSelf();
            return this;
        }

        nextNode.arriveAtNode();
        return nextNode;
    }

    public void arriveAtNode() {
        //"this" is the newly arrived node
    }

    private void triggerSelf() {
    }

}
