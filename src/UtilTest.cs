/*
 * Exercises Util.CopyData on a serializable class by printing the original and the copy, changing
 * the original, and printing both again.
 */
using UnityEngine;

public class UtilTest : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Lv 1
        // Copy
        Test data1 = new Test();
        data1.Set( 10 , 20 , 30 );

        Test data2 = new Test();
        // The Test created on the line above is replaced by the result of CopyData.
        data2 = Util.CopyData( data1 );

        data1.Print();
        data2.Print();

        // Lv 2
        // Reference
        data1.Set( 100 , 200 , 300 );
        // If the copy is independent, data2 still prints 10, 20, 30 after data1 has become 100,
        // 200, 300; a shared reference would print the new values twice.
        data1.Print(); data2.Print(); 
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    [System.Serializable]
    class Test
    {
        int a;
        int b;
        int c;
        public Test()
        {

        }

        public void Set( int a , int b , int c )
        {
            this.a = a;
            this.b = b;
            this.c = c;
        }

        public void Print()
        {
            Util.Log( a + ", " + b + ", " + c );
        }
    }
}
