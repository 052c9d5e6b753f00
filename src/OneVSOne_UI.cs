/*
 * Drives a one-versus-one pick screen in which arrays of fighter objects are shown one at a time,
 * and the chosen 1-based indices are written to GameConstants.carNo and onevsoneobject. Choosing a
 * player also picks a random enemy. The back and fight buttons show a loading image, then a
 * two-second coroutine either returns to the main menu or loads the Game scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class OneVSOne_UI : MonoBehaviour {

    public GameObject mainMenuUI;
    public GameObject loading_Image;
    public GameObject[] playerArray;
    public GameObject[] enemyarray;
    public string[] animationNames;
    public SoundManagerScript soundManager_Script;
    public GameObject johnMainMenu;
    void Start () {
        // The GameConstants indices are 1-based, so a stored 0 would index out of range; these
        // lines show the stored picks, then playerSelectButton(1) replaces them with player 1 and
        // a new random enemy.
        playerArray[GameConstants.carNo - 1].SetActive(true);
        enemyarray[GameConstants.onevsoneobject - 1].SetActive(true);
        playerSelectButton(1);
    }

    private void Update()
    {
    }
    public void backTOMainMenu()
    {

        johnMainMenu.SetActive(true);
        soundManager_Script.PlayAudioClip("buttonClick");
        loading_Image.SetActive(true);
        SetActiveFalse(playerArray);
        SetActiveFalse(enemyarray);


        // The main menu appears and this screen hides only after the delay, so the loading image
        // covers the switch.
        StartCoroutine(playdelay(2.0f));

       
    }
    IEnumerator playdelay(float delay)
    {


        yield return new WaitForSeconds(delay);

        mainMenuUI.SetActive(true);
        this.gameObject.SetActive(false);
        loading_Image.SetActive(false);


    }
    #region Player Select Button

    public void playerSelectButton(int index)
    {
        soundManager_Script.PlayAudioClip("buttonClick");

        // The integer Random.Range excludes its upper bound, so this yields 1, 2 or 3, and only
        // the first three enemies can be picked.
        enemySelectButton(Random.Range(1, 4));
        GameConstants.carNo = index;

        for (int i = 0; i < playerArray.Length; i++)
        {

            playerArray[i].SetActive(false);
        }
        

        playerArray[index - 1].SetActive(true);
        // Turns the chosen fighter 180 degrees about y each time it is selected.
        playerArray[index - 1].transform.localRotation = Quaternion.Euler(new Vector3(0f, 180, 0f));

    }

    /// <summary>
    /// After the delay, clears the animator bool named animationNames[lastanim] and sets
    /// animationNames[0]; index is 1-based, as in the selection arrays.
    /// </summary>
    IEnumerator playeranimdelay(float delay, int index, int lastanim)
    {


        yield return new WaitForSeconds(delay);

        playerArray[index - 1].GetComponent<Animator>().SetBool(animationNames[lastanim], false);

        Debug.Log("lastanimation was : " + animationNames[lastanim]);

        playerArray[index - 1].GetComponent<Animator>().SetBool(animationNames[0], true);


    }
    #endregion
    #region Enemy Select Button
    public void enemySelectButton(int index)
    {
        GameConstants.onevsoneobject = index;

        for (int i = 0; i < enemyarray.Length; i++)
        {

            enemyarray[i].SetActive(false);
        }
        
        enemyarray[index - 1].SetActive(true);

        
    }
    /// <summary>
    /// Works like playeranimdelay but on the enemy array.
    /// </summary>
    IEnumerator enemyanimdelay(float delay, int index, int lastanim)
    {


        yield return new WaitForSeconds(delay);

        enemyarray[index - 1].GetComponent<Animator>().SetBool(animationNames[lastanim], false);

        Debug.Log("lastanimation was : " + animationNames[lastanim]);

        enemyarray[index - 1].GetComponent<Animator>().SetBool(animationNames[0], true);


    }
    #endregion
    #region Fight Click
    public void fight()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        loading_Image.SetActive(true);
        StartCoroutine(fightdelay(2.0f));
        
        
    }
    IEnumerator fightdelay(float delay)
    {
        

        yield return new WaitForSeconds(delay);
        // Runs after the loading image has been visible for the full delay.
        SceneManager.LoadSceneAsync("Game");


    }
    #endregion
    //to set the fighters false
    public void SetActiveFalse(GameObject[] arr)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i].SetActive(false);



        }
    }
}
