using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
}
