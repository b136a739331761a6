/*
 * Enum listing the lightning bolt animation modes: None, Random, Loop and PingPong.
 */
using System;
using UnityEngine;
using Random = System.Random;

namespace DigitalRuby.LightningBolt
{
    public enum LightningBoltAnimationMode
    {
        None,
        Random,
        Loop,
        PingPong
    }
}
