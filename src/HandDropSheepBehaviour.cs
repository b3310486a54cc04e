/*
 * When the attached animator state exits, this asks the sheep spawner to produce a shaved sheep.
 */
using UnityEngine;

public class HandDropSheepBehaviour : StateMachineBehaviour {
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        GameObject.Find("/Game/SheepSpawner").GetComponent<SheepSpawnerBehaviour>().SpawnShavedSheep();
    }
}
