// The start: the pirate ship at the first x given, a rock at each further x.
using System;
using System.Linq;
using UnityEngine;

GameObject At(float x, string tag)
{
    var thing = new GameObject { tag = tag };
    thing.transform.position = new Vector3(x, 0, 0);
    return thing;
}

var enemy = new GameObject().AddComponent<EnemyShootAI>();
enemy.shotPositionLeft = At(-1, null).transform;
enemy.shotPositionRight = At(1, null).transform;
enemy.bullet = new GameObject();
enemy.bullet.AddComponent<Rigidbody>();
GameObject.scene.Remove(enemy.bullet); // A prefab, not in the scene
for (var i = 0; i < args.Length; i++)
{
    At(float.Parse(args[i]), i == 0 ? "PiratShip" : null).AddComponent<Collider>();
}
MonoBehaviour.Play(10);
foreach (var shell in GameObject.scene.Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null))
{
    Console.WriteLine($"shell at {shell.transform.position} flying {shell.velocity}");
}
