/*
 * Spawns animals into enclosures over several frames as an iterator. Nothing happens until the
 * caller steps it, for instance with StartCoroutine, and each enclosure costs one step whether or
 * not an animal fits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;

namespace PetHotel.GameLogic.Missions
{
    public sealed class MissionManager
    {
        private static readonly MissionManager instance = new MissionManager();

        public static MissionManager Instance => instance;

        /// <summary>
        /// Brings an animal of its building's type into each enclosure at a free spawnpoint, one a
        /// frame, then calls onComplete.
        /// </summary>
        public IEnumerator StartMissions(IPlayer player, List<EnclosureRecord> enclosures, Action onComplete)
        {
            // The list must not gain or lose enclosures while the coroutine runs, or the List
            // enumerator throws on the next step.
            foreach (EnclosureRecord enclosure in enclosures)
            {
                Spawnpoint spawnpoint = enclosure.Controller.GetRandomFreeSpawnpoint();
                if (spawnpoint)
                {
                    // The animal stores its spawnpoint as an index into the enclosure's
                    // Spawnpoints array.
                    EnclosureAnimal animal = new EnclosureAnimal { Record = new AnimalRecord(), Spawnpoint = Array.IndexOf(enclosure.Controller.Enclosure.Spawnpoints, spawnpoint) };
                    enclosure.Animals.Add(animal);
                    enclosure.Controller.Enclosure.SpawnAnimal(animal);
                    enclosure.Controller.UpdateEnclosureState();
                }
                yield return null;
            }

            // Runs once, after the last enclosure's frame; a null callback is skipped.
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
